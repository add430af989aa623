/*
 * One prize money receipt for a player at an event, read from the Data part of a receipt response
 * and extending Event. Amounts are nullable doubles, so keys missing from the payload stay null
 * rather than zero. Three JsonIgnore properties build display strings from the loaded fields on
 * each read.
 */
using TALVENOR.Converters;
using TALVENOR.Features.Home;
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class PMReceiptData : Event
    {
        [JsonPropertyName("PlayerId")]
        public string PlayerId { get; set; }

        [JsonPropertyName("PlayerFirstName")]
        public string PlayerFirstName { get; set; }

        [JsonPropertyName("PlayerLastName")]
        public string PlayerLastName { get; set; }

        [JsonPropertyName("EventTitle")]
        public string EventTitle { get; set; }

        [JsonPropertyName("EventLocation")]
        public string EventLocation { get; set; }

        [JsonPropertyName("EventCity")]
        public string EventCity { get; set; }

        [JsonPropertyName("EventCountry")]
        public string EventCountry { get; set; }

        /// <summary>
        /// Without a Currency key the property keeps the enum default, EUR, which CurrencyDisplay
        /// shows as €.
        /// </summary>
        [JsonPropertyName("Currency")]
        public Currency Currency { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("ReceiptDate")]
        public DateTime? ReceiptDate { get; set; }

        [JsonPropertyName("SglRoundReached")]
        public string SglRoundReached { get; set; }

        [JsonPropertyName("DblRoundReached")]
        public string DblRoundReached { get; set; }

        /// <summary>
        /// Single and double amounts are kept separately from TotalPrizeMoney; this type does not
        /// add them up or check that the totals agree.
        /// </summary>
        [JsonPropertyName("SglPrizeMoney")]
        public double? SglPrizeMoney { get; set; }

        [JsonPropertyName("DblPrizeMoney")]
        public double? DblPrizeMoney { get; set; }

        [JsonPropertyName("TotalPrizeMoney")]
        public double? TotalPrizeMoney { get; set; }

        [JsonPropertyName("TotalTax")]
        public double? TotalTax { get; set; }

        [JsonPropertyName("TotalAdvances")]
        public double? TotalAdvances { get; set; }

        [JsonPropertyName("EntryServiceFee")]
        public double? EntryServiceFee { get; set; }

        [JsonPropertyName("TotalFines")]
        public double? TotalFines { get; set; }

        [JsonPropertyName("TotalLaundry")]
        public double? TotalLaundry { get; set; }

        [JsonPropertyName("TotalStringing")]
        public double? TotalStringing { get; set; }

        [JsonPropertyName("TotalMiscellaneous")]
        public double? TotalMiscellaneous { get; set; }

        [JsonPropertyName("TotalDeductions")]
        public double? TotalDeductions { get; set; }

        [JsonPropertyName("TotalAmountDuePlayer")]
        public double? TotalAmountDuePlayer { get; set; }

        [JsonIgnore]
        public string PlayerName { get { return $"{PlayerLastName} {PlayerFirstName}"; } }
        [JsonIgnore]
        public string CityDisplayName { get { return $"{EventCity}, {EventCountry}"; } }
        [JsonIgnore]
        public string CurrencyDisplay { get { return Currency != Currency.EUR ? "$" : "€"; } }
    }
}
