/*
 * Holds one event entry as read from JSON and adds JsonIgnore properties that turn the raw fields
 * into display text and picker items for binding. Derived properties such as EntryChoiceDisplay,
 * CutOffDisplay and PartnerName are computed on every read. Changing EntryStatus, Choice, Within
 * or the partner fields therefore changes what they return. Only the PartnerName and SearchIcon
 * setters raise OnPropertyChanged. ResetPartnerFields clears the partner data and relies on
 * PartnerName's fallback to show the search prompt. DeepCopy returns a MemberwiseClone so a copy
 * can be edited apart from the original.
 */
using TALVENOR.Converters;
using TALVENOR.Framework;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
    public class EntryDetail : ObservableObject
    {
        /// <summary>
        /// PartnerName shows this only while PartnerId is null or empty; once a partner id is set,
        /// the getter builds the name from the partner fields instead.
        /// </summary>
        private string _partnerName;
        private string _searchIcon;
        private bool _isTourEvent;

        [JsonPropertyName("EventYear")]
        public int EventYear { get; set; }

        [JsonPropertyName("EventId")]
        public int EventId { get; set; }

        [JsonPropertyName("EventDisplayName")]
        public string EventDisplayName { get; set; }

        [JsonPropertyName("EventCountryCode")]
        public string EventCountryCode { get; set; }

        [JsonPropertyName("EventName")]
        public string EventName { get; set; }

        [JsonPropertyName("EventType")]
        public string EventType { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("EventDate")]
        public DateTime? EventDate { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("EntryDate")]
        public DateTime? EntryDate { get; set; }

        [JsonPropertyName("IsDouble")]
        public bool IsDouble { get; set; }

        /// <summary>
        /// EntryStatusDisplay and IsEnteredEvent compare this case-insensitively with "E". Any
        /// other value, including null, counts as not entered.
        /// </summary>
        [JsonPropertyName("EntryStatus")]
        public string EntryStatus { get; set; }


        [JsonPropertyName("CanUsePrForThisEvent")]
        public bool CanUsePrForThisEvent { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("Choice")]
        public int? Choice { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("Within")]
        public int? Within { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("PrevEventYear")]
        public int? PrevEventYear { get; set; }

        [JsonPropertyName("PrevAcceptCutoffRank")]
        public string PrevAcceptCutoffRank { get; set; }

        [JsonPropertyName("PrevDrawCutoffRank")]
        public string PrevDrawCutoffRank { get; set; }

        [JsonPropertyName("UseProtectedRank")]
        public bool UseProtectedRank { get; set; }

        [JsonPropertyName("PartnerId")]
        public string PartnerId { get; set; }

        [JsonPropertyName("PartnerLastName")]
        public string PartnerLastName { get; set; }

        [JsonPropertyName("PartnerFirstName")]
        public string PartnerFirstName { get; set; }

        [JsonPropertyName("PartnerNatlId")]
        public string PartnerNatlId { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("SglEntryDeadline")]
        public DateTime? SglEntryDeadline { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("QualyDrawSglEntryDeadline")]
        public DateTime? QualyDrawSglEntryDeadline { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("DblEntryDeadline")]
        public DateTime? DblEntryDeadline { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("QualyDrawDblEntryDeadline")]
        public DateTime? QualyDrawDblEntryDeadline { get; set; }

        [JsonPropertyName("EligibleToWithdraw")]
        public Int32 EligibleToWithdraw { get; set; }

        [JsonPropertyName("Mandatory")]
        public bool Mandatory { get; set; }

        [JsonPropertyName("IsDblOnSite")]
        public Boolean IsDblOnSite { get; set; }

        /// <summary>
        /// Bound to the JSON key DblOnSiteEntryMDOnly, not the property name, so the property can
        /// be renamed but the key must keep matching the payload.
        /// </summary>
        [JsonPropertyName("DblOnSiteEntryMDOnly")]
        public Boolean? IsDoublesOnSiteMainDrawOnly { get; set; }

        /// <summary>
        /// Bound to the JSON key DblOnSiteShowMDOnlyControl rather than the property name.
        /// </summary>
        [JsonPropertyName("DblOnSiteShowMDOnlyControl")]
        public Boolean? DoublesOnSiteShowMainDrawOnly { get; set; }

        /// <summary>
        /// MemberwiseClone copies each field one level deep. Strings and value fields are
        /// independent afterwards, but the ChoiceItems collection reference is shared, so changes
        /// to its contents through the copy also show in the original.
        /// </summary>
        public EntryDetail DeepCopy()
        {
            return (EntryDetail)this.MemberwiseClone();
        }

        [JsonIgnore]
        public QUATEZOCheckMenuItem EntryStatusDisplay
        {
            get
            {
                // Because ignoreCase is true, "e" also counts as entered. Ids 0 and 1 match the
                // items in EntryStatusItems.
                if (string.Compare(EntryStatus, "E", true) == 0)
                {
                    return new QUATEZOCheckMenuItem() { Id = 0, Title = "Entered" };
                }
                else
                {
                    return new QUATEZOCheckMenuItem() { Id = 1, Title = "Not Entered" };
                }
            }
        }

        [JsonIgnore]
        public ObservableRangeCollection<QUATEZOCheckMenuItem> EntryStatusItems
        {
            get
            {
                // A new collection is built on every read, so its items are never the same
                // instances that EntryStatusDisplay returns; match them by Id or Title, not by
                // reference.
                return new ObservableRangeCollection<QUATEZOCheckMenuItem>
                {
                    new QUATEZOCheckMenuItem() { Id = 0, Title = "Entered" },
                    new QUATEZOCheckMenuItem() { Id = 1, Title = "Not Entered" }
                };
            }
        }

        [JsonIgnore]
        public ObservableRangeCollection<QUATEZOCheckMenuItem> ChoiceItems
        {
            // Unlike the other item lists, this one is stored rather than built, so it holds
            // whatever was last assigned. It is left out of JSON and shared with any DeepCopy.
            get; set;
        }

        [JsonIgnore]
        public ObservableRangeCollection<QUATEZOCheckMenuItem> WithinItems
        {
            get
            {
                // Ids 0 to 4 equal the Within value each title describes, and the titles match the
                // text that EntryWithinDisplay builds.
                return new ObservableRangeCollection<QUATEZOCheckMenuItem>
                    {
                        new QUATEZOCheckMenuItem() { Id = 0, Title = "None" },
                        new QUATEZOCheckMenuItem() { Id = 1, Title = "Up to 1 out" },
                        new QUATEZOCheckMenuItem() { Id = 2, Title = "Up to 2 out" },
                        new QUATEZOCheckMenuItem() { Id = 3, Title = "Up to 3 out" },
                        new QUATEZOCheckMenuItem() { Id = 4, Title = "Up to 4 out" }
                    };
            }
        }

        [JsonIgnore]
        public QUATEZOCheckMenuItem EntryWithinDisplay
        {
            get
            {
                // Null and 0 both mean no within limit. Any other value, including one above 4 or
                // below 0, is formatted into the title: Within 3 gives "Up to 3 out" and 7 gives
                // "Up to 7 out", which no WithinItems entry carries.
                if (Within == null || Within == 0)
                {
                    return new QUATEZOCheckMenuItem() { Title = "None" };
                }
                else
                {
                    return new QUATEZOCheckMenuItem() { Title = string.Format("Up to {0} out", Within) };
                }
            }
        }

        [JsonIgnore]
        public QUATEZOCheckMenuItem EntryChoiceDisplay
        {
            get
            {
                // Null, 0 and negative choices show the "Select" prompt.
                if (Choice == null || Choice <= 0)
                {
                    return new QUATEZOCheckMenuItem() { Title = "Select" };
                }
                // The last two digits are checked first, so 11, 12, 13, 111 and 212 take "th"
                // before the last-digit rules below could give them "st", "nd" or "rd".
                if (Choice % 100 == 11 || Choice % 100 == 12 || Choice % 100 == 13)
                {
                    return (new QUATEZOCheckMenuItem() { Title = Choice + "th Choice" });
                }
                // Remaining numbers take their suffix from the last digit: 1 gives "1st Choice",
                // 22 gives "22nd Choice", 103 gives "103rd Choice", and digits 0 and 4 to 9 fall
                // through to "th".
                if (Choice % 10 == 1)
                {
                    return (new QUATEZOCheckMenuItem() { Title = Choice + "st Choice" });
                }
                if (Choice % 10 == 2)
                {
                    return (new QUATEZOCheckMenuItem() { Title = Choice + "nd Choice" });
                }
                if (Choice % 10 == 3)
                {
                    return (new QUATEZOCheckMenuItem() { Title = Choice + "rd Choice" });
                }
                else
                {
                    return (new QUATEZOCheckMenuItem() { Title = Choice + "th Choice" });
                }
            }
        }

        [JsonIgnore]
        public string WithinDisplay
        {
            get
            {
                // Maps the "None" title to "--" and otherwise passes the title through, for
                // example "Up to 2 out".
                if (string.Compare(EntryWithinDisplay.Title, "None") != 0)
                {
                    return EntryWithinDisplay.Title;
                }
                else
                {
                    return "--";
                }
            }
        }

        [JsonIgnore]
        public string ChoiceDisplay
        {
            get
            {
                // Choice 2 comes out as "2nd Choice", and an unset Choice as "Select".
                if (string.Compare(EntryChoiceDisplay.Title, "None") != 0)
                {
                    return EntryChoiceDisplay.Title;
                }
                else
                {
                    return "--";
                }
            }
        }

        [JsonIgnore]
        public string PartnerName
        {
            get
            {
                // With no PartnerId, the stored _partnerName is shown, or "Search Player" if
                // nothing was set. With a PartnerId, the name is built as "Last, First (CODE)"
                // with the national id upper-cased, leaving the parentheses empty when that id is
                // null.
                return string.IsNullOrEmpty(PartnerId) ? _partnerName ?? "Search Player" : PartnerLastName + ", " + PartnerFirstName + " (" + PartnerNatlId?.ToUpper() + ")"; ;
            }
            set
            {
                // The stored value shows only while PartnerId is empty, and raising the change
                // makes bindings re-read the getter.
                _partnerName = value;
                OnPropertyChanged(nameof(PartnerName));
            }
        }

        [JsonIgnore]
        public string SearchIcon
        {
            get
            {
                // Depends on PartnerId alone: the search icon while no partner is chosen, the
                // close icon once one is.
                return string.IsNullOrEmpty(PartnerId) ? "Search.png" : "XClose.png";
            }
            set
            {
                _searchIcon = value;
                // PartnerId is an auto-property with no notification, so assigning here is what
                // makes bindings refresh the icon after PartnerId changes.
                OnPropertyChanged(nameof(SearchIcon));
            }
        }

        [JsonIgnore]
        public bool IsTourEvent
        {
            get
            {
                return _isTourEvent;
            }
            set
            {
                _isTourEvent = value;
            }
        }

        [JsonIgnore]
        public string CutOffDisplay
        {
            get
            {
                // The year is PrevEventYear, or EventYear minus 1 when that is null, because ??
                // binds more loosely than minus. With EventYear 2024, no PrevEventYear and ranks
                // "45" and "60", this gives "2023 Cut-Offs: 45/60". When only one rank is
                // non-null, the next branches show that rank alone.
                if (PrevAcceptCutoffRank != null && PrevDrawCutoffRank != null)
                {
                    return ((PrevEventYear ?? EventYear - 1) + " Cut-Offs: " + PrevAcceptCutoffRank + "/" + PrevDrawCutoffRank);
                }
                if (PrevAcceptCutoffRank != null && PrevDrawCutoffRank == null)
                {
                    return ((PrevEventYear ?? EventYear - 1) + " Cut-Offs: " + PrevAcceptCutoffRank);
                }
                if (PrevAcceptCutoffRank == null && PrevDrawCutoffRank != null)
                {
                    return ((PrevEventYear ?? EventYear - 1) + " Cut-Offs: " + PrevDrawCutoffRank);
                }
                if (PrevAcceptCutoffRank != null && PrevAcceptCutoffRank == PrevDrawCutoffRank)
                {
                    return ((PrevEventYear ?? EventYear - 1) + " Cut-Offs: " + PrevAcceptCutoffRank);
                }
                else
                {
                    // Reached when both previous cut-off ranks are null.
                    return "New Event";
                }
            }
        }

        [JsonIgnore]
        public string EventTypeImage
        {
            get
            {
                // Image name comes from DisplayConfiguration.GetColoredEventTypeImg, applied to
                // the raw EventType.
                return DisplayConfiguration.GetColoredEventTypeImg(EventType);
            }
        }

        [JsonIgnore]
        public string EventCountryFlagResourceId
        {
            get
            {
                // A null or empty code maps to the "missing" resource; otherwise the code is
                // lower-cased, so "ESP" becomes "esp". HasFlag tests the same condition.
                if (string.IsNullOrEmpty(EventCountryCode))
                {
                    return "missing";
                }
                else
                {
                    return EventCountryCode.ToLower();
                }
            }
        }

        [JsonIgnore]
        public bool HasFlag
        {
            get
            {
                return !string.IsNullOrEmpty(EventCountryCode);
            }
        }

        [JsonIgnore]
        public bool IsEnteredEvent
        {
            get
            {
                // The same case-insensitive "E" test as EntryStatusDisplay, returned as a bool.
                return string.Compare(EntryStatus, "E", true) == 0;
            }
        }

        /// <summary>
        /// These flags are JsonIgnore, so they are neither read from nor written to the entry JSON;
        /// EntryConfirmEvent carries JSON-bound properties with the same names.
        /// </summary>
        [JsonIgnore]
        public bool WasSaveSuccessful { get; set; }

        [JsonIgnore]
        public bool IsDoublesOnSiteEntry { get; set; }

        [JsonIgnore]
        public bool EnterDoublesOnSiteMainDrawOnly { get; set; }

        [JsonIgnore]
        public bool IsQUATEZOEvent { get; set; }

        public void ResetPartnerFields()
        {
            // PartnerId is cleared first so the PartnerName getter falls back to _partnerName. The
            // two setters at the end then raise change notifications so bound views refresh.
            PartnerId = null;
            PartnerFirstName = null;
            PartnerLastName = null;
            PartnerNatlId = null;
            PartnerName = "Search Player";
            SearchIcon = "Search.png";
        }
    }
}
