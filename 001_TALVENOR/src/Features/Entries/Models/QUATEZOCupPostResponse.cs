/*
 * Response to a registration post. The envelope keeps Content untyped, and QUATEZOCupPostResult
 * reports the entry date, whether the save succeeded and a numeric save state code.
 */
using System.Text.Json;
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
    public class QUATEZOCupPostResponse
    {
        [JsonPropertyName("Content")]
        public Object Content { get; set; }
        [JsonPropertyName("Data")]
        public QUATEZOCupPostResult Data { get; set; }

       
    }
    public class QUATEZOCupPostResult
    {
        [JsonPropertyName("EntryDate")]
        public DateTime EntryDate { get; set; }

        [JsonPropertyName("WasSaveSuccessful")]
        public bool WasSaveSuccessful { get; set; }

        /// <summary>
        /// Kept as the raw integer from the JSON; nothing in these models maps it to a meaning.
        /// </summary>
        [JsonPropertyName("SaveStateCode")]
        public Int32 SaveStateCode { get; set; }
    }
   }
