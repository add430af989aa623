/*
 * Group pairs a group label with its list of EntryDetail items. EntryDetailGroupData is the
 * response envelope: its Data holds those groups and its Content stays an untyped object.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
    public class EntryDetailGroup
    {


        [JsonPropertyName("Group")]
        public string Group { get; set; }

        [JsonPropertyName("Entries")]
        public List<EntryDetail> Entries { get; set; }
       
    }

    public class EntryDetailGroupData
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }
        [JsonPropertyName("Data")]
        public List<EntryDetailGroup> Data { get; set; }
    }

   
}
