/*
 * Envelope for the tournament calendar response. Its JSON "Content" object holds download links
 * for the tour and challenger PDFs, and its "Calendar" object is read into TournamentWeeks.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Tournament
{
    public class TournamentCalendarResponse
    {
        /// <summary>
        /// The JSON name "Content" maps to a property named TournamentPDFs.
        /// </summary>
        [JsonPropertyName("Content")]
        public TournamentContent TournamentPDFs { get; set; }
    }

    public class TournamentContent
    {
        [JsonPropertyName("PdfDownloadUrlTour")]
        public string PdfDownloadUrlTour { get; set; }

        [JsonPropertyName("PdfDownloadUrlChallenger")]
        public string PdfDownloadUrlChallenger { get; set; }

        [JsonPropertyName("Calendar")]
        public TournamentWeeks TournamentsResultSet { get; set; }
    }
}
