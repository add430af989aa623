/*
 * Describes one player's entry record in an event and turns its raw fields into display strings.
 * Status, choice, within and partner fields are read from JSON. The JsonIgnore properties are left
 * out of serialization and derive labels such as "Ent (PR)", "2nd", "3 out" or a partner name. A
 * status of "W" suppresses the choice and within labels.
 */
using System;
using System.Linq;
using TALVENOR.Converters;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Activity.Models
{
    public class EntryActivity
    {
        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("EntryDate")]
        public DateTime? EntryDate { get; set; }

        [JsonPropertyName("IsDouble")]
        public bool IsDouble { get; set; }

        [JsonPropertyName("EntryStatus")]
        public string EntryStatus { get; set; }
        
        [JsonPropertyName("Choice")]
        public short? Choice { get; set; }

        [JsonPropertyName("Within")]
        public short? Within { get; set; }

        [JsonPropertyName("UserId")]
        public string UserId { get; set; }

        [JsonPropertyName("EntryMethod")]
        public string EntryMethod { get; set; }

        [JsonPropertyName("UseProtectedRank")]
        public bool UseProtectedRank { get; set; }

        [JsonPropertyName("Mandatory")]
        public bool Mandatory { get; set; }

        [JsonPropertyName("AllowEdit")]
        public bool AllowEdit { get; set; }

        [JsonPropertyName("PartnerId")]
        public string PartnerId { get; set; }

        [JsonPropertyName("PartnerLastName")]
        public string PartnerLastName { get; set; }

        [JsonPropertyName("PartnerFirstName")]
        public string PartnerFirstName { get; set; }

        [JsonPropertyName("IsDoublesOnSiteEntry")]
        public bool? IsDoublesOnSiteEntry { get; set; }

        [JsonPropertyName("EnterDoublesOnSiteMainDrawOnly")]
        public bool? EnterDoublesOnSiteMainDrawOnly { get; set; }

        [JsonIgnore]
        public bool IsLastListItem { get; set; }

        /// <summary>
        /// True only when the nullable flag holds true; null counts as false.
        /// </summary>
        [JsonIgnore]
        public bool IsDoublesOnSite => IsDoublesOnSiteEntry.HasValue && Convert.ToBoolean(IsDoublesOnSiteEntry);

        [JsonIgnore]
        public string EntryStatusDisplay
        {
            get
            {
                // Any status other than "E" (case-insensitive), including null, yields "W/D". For
                // example, UseProtectedRank true with "e" gives "Ent (PR)", while false with a
                // null status gives "W/D " with a trailing space.
                string prDisplay = UseProtectedRank ? "(PR)" : string.Empty;

                if (string.Compare(EntryStatus, "E", true) == 0)
                    return "Ent " + prDisplay;
                else
                    return "W/D " + prDisplay;
            }
        }

        [JsonIgnore]
        public string ChoiceDisplay
        {
            get
            {
                if (Choice != null)
                {
                    // Withdrawn entries show "--" even when a choice is set. Otherwise only 1 to 3
                    // map to ordinals, so Choice 2 gives "2nd" and Choice 4 gives "--".
                    if (string.Compare(EntryStatus, "W", true) == 0)
                        return "--";

                    switch (Choice)
                    {
                        case (1):
                            return "1st";
                        case (2):
                            return "2nd";
                        case (3):
                            return "3rd";
                        default:
                            return "--";
                    }
                }
                return "--";
            }
        }

        [JsonIgnore]
        public string WithinDisplay
        {
            get
            {
                // Checked before Within so a withdrawn entry never shows a count; Within 3 on an
                // "E" entry gives "3 out".
                if (string.Compare(EntryStatus, "W", true) == 0)
                    return "--";

                if (Within != null)
                    return string.Format("{0} out", Within);

                else
                    return "--";
            }
        }

        [JsonIgnore]
        public string PartnerName
        {
            get
            {
                // Last name, then the first character of the first name; a null or empty first
                // name leaves the initial blank, e.g. "Lee J" or "Lee ".
                return string.Format("{0} {1}", PartnerLastName, PartnerFirstName?.FirstOrDefault());
            }
        }
    }
}
