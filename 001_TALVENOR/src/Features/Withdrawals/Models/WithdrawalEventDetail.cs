/*
 * Extends the withdrawal event summary with one player's entry: status, choice, within, partner,
 * protected-rank and doubles on-site data, plus withdrawal eligibility and the mandatory flag.
 * Read-only JsonIgnore properties turn these raw values into display text for the screen. Two
 * switch properties store their values through the base SetProperty as the UI changes them. The
 * last three JsonIgnore flags hold save and on-site choices that are set in code rather than bound
 * from JSON.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System;
    using System.Text.Json.Serialization;
    using TALVENOR.Converters;

    public class WithdrawalEventDetail : WithdrawalEvent
    {
        [JsonPropertyName("EventCountryCode")]
        public string EventCountryCode { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("EventDate")]
        public DateTime? EventDate { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("EntryDate")]
        public DateTime? EntryDate { get; set; }

        [JsonPropertyName("IsDouble")]
        public bool IsDouble { get; set; }

        [JsonPropertyName("EntryStatus")]
        public string EntryStatus { get; set; }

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

        [JsonPropertyName("CanUsePrForThisEvent")]
        public bool CanUsePrForThisEvent { get; set; }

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
        [JsonPropertyName("QualyDrawSglEntryDeadline")]
        public DateTime? QualyDrawSglEntryDeadline { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("QualyDrawDblEntryDeadline")]
        public DateTime? QualyDrawDblEntryDeadline { get; set; }

        [JsonPropertyName("EligibleToWithdraw")]
        public WithdrawalEligibility EligibleToWithdraw { get; set; }

        [JsonPropertyName("Mandatory")]
        public bool Mandatory { get; set; }

        [JsonPropertyName("IsDblOnSite")]
        public bool IsDblOnSite { get; set; }

        [JsonPropertyName("DblOnSiteEntryMDOnly")]
        public bool? IsDoublesOnSiteMainDrawOnly { get; set; }

        [JsonPropertyName("DblOnSiteShowMDOnlyControl")]
        public bool? DoublesOnSiteShowMainDrawOnly { get; set; }

        /// <summary>
        /// Lowercases the country code to form a flag resource name, so "USA" gives "usa"; a null
        /// or empty code gives "missing". HasFlag below is false in exactly that same case.
        /// </summary>
        [JsonIgnore]
        public string EventCountryFlagResourceId
        {
            get
            {
                if (string.IsNullOrEmpty(this.EventCountryCode))
                {
                    return "missing";
                }

                return this.EventCountryCode.ToLower();
            }
        }

        [JsonIgnore]
        public bool HasFlag
        {
            get
            {
                return !string.IsNullOrEmpty(this.EventCountryCode);
            }
        }

        [JsonIgnore]
        public string EntryStatusDisplay
        {
            get
            {
                // Only "E", in any letter case, counts as entered, and every other status,
                // including null, displays as withdrawn. A protected rank adds "(PR)" to either
                // text.
                if (string.Equals(this.EntryStatus, "E", StringComparison.OrdinalIgnoreCase))
                {
                    if (this.UseProtectedRank)
                    {
                        return "Entered (PR)";
                    }
                    else
                    {
                        return "Entered";
                    }
                }
                else
                {
                    if (this.UseProtectedRank)
                    {
                        return "Withdrawn (PR)";
                    }
                    else
                    {
                        return "Withdrawn";
                    }
                }
            }
        }

        [JsonIgnore]
        public string ChoiceDisplay
        {
            get
            {
                // A positive choice is shown as an English ordinal unless the status is "W" in any
                // case; otherwise the result is "--". A null status is not equal to "W", so it
                // still shows the ordinal.
                if (this.Choice.HasValue && this.Choice > 0 && string.Compare(this.EntryStatus, "W", StringComparison.OrdinalIgnoreCase) != 0)
                {
                    // The teens check runs before the last-digit switch, so 11, 12 and 13, and
                    // likewise 111, take "th". After that the last digit decides: 22 gives "22nd
                    // Choice", 3 gives "3rd Choice" and 14 gives "14th Choice".
                    if (this.Choice % 100 == 11 || this.Choice % 100 == 12 || this.Choice % 100 == 13)
                    {
                        return this.Choice + "th Choice";
                    }

                    switch (this.Choice % 10)
                    {
                        case 1: return this.Choice + "st Choice";

                        case 2: return this.Choice + "nd Choice";

                        case 3: return this.Choice + "rd Choice";

                        default: return this.Choice + "th Choice";
                    }
                }
                else
                {
                    return "--";
                }
            }
        }

        [JsonIgnore]
        public string WithinDisplay
        {
            get
            {
                // A withdrawn status, "W" in any case, always shows "--" whatever Within holds.
                if (string.Compare(this.EntryStatus, "W", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return "--";
                }

                // A Within value such as 5 is shown as "Up to 5 out", while 0 is shown as "--".
                if (this.Within != 0)
                {
                    return string.Format("Up to {0} out", this.Within);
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
                // With no partner id the name is empty, even when the partner name fields are
                // filled in.
                if (string.IsNullOrEmpty(this.PartnerId))
                {
                    return string.Empty;
                }

                // Result looks like "Doe, Jane (USA)"; a missing PartnerNatlId leaves the
                // brackets empty.
                return this.PartnerLastName + ", " + this.PartnerFirstName + " (" + this.PartnerNatlId?.ToUpper() +
                       ")";
            }
        }

        /// <summary>
        /// Backing field for the switch; the setter passes it by ref to the base SetProperty
        /// instead of assigning it directly.
        /// </summary>
        [JsonIgnore]
        private bool isWithdrawSwitchPresent;

        public bool IsWithdrawSwitchPresent
        {
            get
            {
                return this.isWithdrawSwitchPresent;
            }

            set
            {
                this.SetProperty(ref this.isWithdrawSwitchPresent, value);
            }
        }

        /// <summary>
        /// Backing field for the toggle state, written only through SetProperty in the property
        /// below.
        /// </summary>
        [JsonIgnore]
        private bool isWithdrawSwitchToggled;

        public bool IsWithdrawSwitchToggled
        {
            get
            {
                return this.isWithdrawSwitchToggled;
            }

            set
            {
                this.SetProperty(ref this.isWithdrawSwitchToggled, value);
            }
        }

        /// <summary>
        /// These three flags are JsonIgnore, so they are set in code rather than read from JSON;
        /// the confirm and result types carry the same names as JSON fields.
        /// </summary>
        [JsonIgnore]
        public bool WasSaveSuccessful { get; set; }

        [JsonIgnore]
        public bool IsDoublesOnSiteEntry { get; set; }

        [JsonIgnore]
        public bool EnterDoublesOnSiteMainDrawOnly { get; set; }
    }
}
