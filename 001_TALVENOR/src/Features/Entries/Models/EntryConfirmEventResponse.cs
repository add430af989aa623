/*
 * Response envelope that leaves Content as an untyped object and puts the EntryConfirmEvent
 * records in Data, which stays null when the JSON has no Data key.
 */
using TALVENOR.Features.Entries.Models;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
    public class EntryConfirmEventResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }
        [JsonPropertyName("Data")]
        public List<EntryConfirmEvent> Data { get; set; }

    }
}
