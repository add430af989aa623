/*
 * Wraps the forms list, which is read from the JSON property named Content into FormsItems.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Forms.Models
{
    public class FormsResponse
    {
        #region Variables
        [JsonPropertyName("Content")]
        public List<FormsItem> FormsItems { get; set; }
        #endregion
    }
}
