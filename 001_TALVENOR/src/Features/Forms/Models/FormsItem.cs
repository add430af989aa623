/*
 * Holds one form link, building its full page address from the site URL.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Forms.Models
{
    public class FormsItem
    {
        public string Title { get; set; }

        public string FormUrl { get; set; }

        public string FormPageUrl => App.CurrentSettings.TALVENORWebSiteUrl + FormUrl;
    }
}
