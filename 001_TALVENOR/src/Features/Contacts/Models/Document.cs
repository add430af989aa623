using System.Text.Json.Serialization;

namespace TALVENOR.Features.Contacts.Models
{
    /// <summary>
    /// A council and board document; Path is relative to the website.
    /// </summary>
    public class Document
    {
        [JsonPropertyName("TournamentName")]
        public string TournamentName { get; set; }

        [JsonPropertyName("Path")]
        public string Path { get; set; }
    }
}
