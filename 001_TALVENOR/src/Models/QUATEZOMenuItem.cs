/*
 * Extends a text link with a link type, an untyped launch image and a page name or URI.
 */
using TALVENOR.Models.Enums;

namespace TALVENOR.Models
{

    public class QUATEZOMenuItem : QUATEZOTextLink
    {
        public QUATEZOLinkType LinkType { get; set; }

        public object LaunchImage { get; set; }

        public string PageNameOrUri { get; set; }
    }
}
