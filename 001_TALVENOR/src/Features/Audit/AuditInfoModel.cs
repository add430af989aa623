/*
 * Defines the audit record the app posts and the reply shape. Audit has no JsonPropertyName
 * attributes, so its members serialize under their declared names. The reply nests its result
 * under a JSON "Data" object.
 */
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Audit
{
    public class Audit
    {
        public DateTime AuditDateTime { get; set; }

        public string PageVisited { get; set; }

        public ActionType ActionPerformed { get; set; }

        public int PageLoadTime { get; set; }
        public LogType LogType { get; set; }

        public string AppVersion {get;set;}

        public string Device {get;set;}

        public string DeviceOS {get;set;}
    }

    public class AuditResponse
    {
        [JsonPropertyName("Data")]
        public AuditResponseData AuditResponseData { get; set; }
    }

    public class AuditResponseData
    {
        /// <summary>
        /// Holds the server's report of whether the audit record was stored, and Description
        /// carries its accompanying text.
        /// </summary>
        public bool UpdateResult { get; set; }

        public string Description { get; set; }
    }
}
