/*
 * Defines the JSON shapes for week-grouped tournament data, plus display helpers on cutoff
 * entries. Each response wraps a Data object whose WeekGroups list holds the weeks. Each week
 * carries its WeekEvents as either base Tournament items or TournamentCutOff items. The cutoff
 * entry adds prize, draw-size and cutoff-rank fields read from JSON, plus read-only JsonIgnore
 * properties that format them for display and show "--" for missing ranks.
 */
using TALVENOR.Converters;
using TALVENOR.Models.Enums;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Tournament
{
    public class TournamentCutOff : Tournament
    {
        /// <summary>
        /// NullableIntConverter is applied to Prize and the main draw sizes but not to the
        /// qualifying draw sizes, which use the serializer's default nullable-int handling.
        /// </summary>
        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("Prize")]
        public int? Prize { get; set; }

        [JsonPropertyName("EventLocation")]
        public string EventLocation { get; set; }

        [JsonPropertyName("CurrSymbol")]
        public string CurrSymbol { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("SglDrawSize")]
        public int? SglDrawSize { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("DblDrawSize")]
        public int? DblDrawSize { get; set; }

        [JsonPropertyName("SglQDrawSize")]
        public int? SglQDrawSize { get; set; }

        [JsonPropertyName("DblQDrawSize")]
        public int? DblQDrawSize { get; set; }

        /// <summary>
        /// Cutoff ranks stay as the strings received. The display properties below pass them
        /// through unchanged unless they are null or empty.
        /// </summary>
        [JsonPropertyName("SglAcceptCutoffRank")]
        public string SglAcceptCutoffRank { get; set; }

        [JsonPropertyName("SglDrawCutoffRank")]
        public string SglDrawCutoffRank { get; set; }

        [JsonPropertyName("DblAcceptCutoffRank")]
        public string DblAcceptCutoffRank { get; set; }

        [JsonPropertyName("DblDrawCutoffRank")]
        public string DblDrawCutoffRank { get; set; }

        [JsonPropertyName("QSglAcceptCutoffRank")]
        public string QSglAcceptCutoffRank { get; set; }

        [JsonPropertyName("QSglDrawCutoffRank")]
        public string QSglDrawCutoffRank { get; set; }

        /// <summary>
        /// This has no JSON mapping, so it holds its default value unless code sets it.
        /// </summary>
        [JsonIgnore]
        public DateTime EventDate { get; set; }

        /// <summary>
        /// A null or empty rank shows as "--", while "120" shows as "120". The five rank properties
        /// that follow apply the same rule to their own fields.
        /// </summary>
        [JsonIgnore]
        public string SingleAcCutOffRank
        {
            get
            {
                if (string.IsNullOrEmpty(SglAcceptCutoffRank))
                    return "--";

                return SglAcceptCutoffRank;
            }
        }

        [JsonIgnore]
        public string SingleDrCutOffRank
        {
            get
            {
                if (string.IsNullOrEmpty(SglDrawCutoffRank))
                    return "--";

                return SglDrawCutoffRank;
            }
        }

        [JsonIgnore]
        public string DoubleAcCutOffRank
        {
            get
            {
                if (string.IsNullOrEmpty(DblAcceptCutoffRank))
                    return "--";

                return DblAcceptCutoffRank;
            }
        }

        [JsonIgnore]
        public string DoubleDrCutOffRank
        {
            get
            {
                if (string.IsNullOrEmpty(DblDrawCutoffRank))
                    return "--";

                return DblDrawCutoffRank;
            }
        }

        [JsonIgnore]
        public string QSingleAcCutOffRank
        {
            get
            {
                if (string.IsNullOrEmpty(QSglAcceptCutoffRank))
                    return "--";

                return QSglAcceptCutoffRank;
            }
        }

        [JsonIgnore]
        public string QSingleDrCutOffRank
        {
            get
            {
                if (string.IsNullOrEmpty(QSglDrawCutoffRank))
                    return "--";

                return QSglDrawCutoffRank;
            }
        }

        /// <summary>
        /// Prize is formatted with group separators and no decimals in the current culture, then
        /// prefixed with the currency symbol. For example, "$" with 1250000 gives "$1,250,000"
        /// under an English culture. A null Prize formats as empty, leaving only the symbol.
        /// </summary>
        [JsonIgnore]
        public string PrizeMoney
        {
            get
            {
                return CurrSymbol + string.Format("{0:n0}", Prize);
            }
        }

        /// <summary>
        /// Only an explicit 0 qualifying-doubles size drops the QD part. A null DblQDrawSize does
        /// not equal 0, so it takes the four-part format with an empty slot. For example, sizes 32,
        /// 16, 16 and 0 give "32 S / 16 Q / 16 D".
        /// </summary>
        [JsonIgnore]
        public string DrawSize
        {
            get
            {
                if (DblQDrawSize == 0)
                    return string.Format("{0} S / {1} Q / {2} D", SglDrawSize, SglQDrawSize, DblDrawSize);

                return string.Format("{0} S/ {1} Q/ {2} D/ {3} QD", SglDrawSize, SglQDrawSize, DblDrawSize, DblQDrawSize);
            }
        }

        /// <summary>
        /// When EventType matches "CH" ignoring case, only the doubles draw cutoff is shown.
        /// Otherwise the acceptance and draw cutoffs are joined with "/", giving "45/--" when the
        /// draw rank is missing.
        /// </summary>
        [JsonIgnore]
        public string MDD
        {
            get
            {
                if (string.Compare("CH", EventType, true) == 0)
                    return DoubleDrCutOffRank;

                return DoubleAcCutOffRank + "/" + DoubleDrCutOffRank;
            }
        }
    }

    /// <summary>
    /// This is the cutoff variant of a week group: the same WeekEvents key fills typed
    /// TournamentCutOff entries.
    /// </summary>
    public class TournamentCutoffGroup
    {
        [JsonPropertyName("WeekStart")]
        public DateTime WeekStart { get; set; }

        [JsonPropertyName("WeekEnd")]
        public DateTime WeekEnd { get; set; }

        [JsonPropertyName("WeekEvents")]
        public List<TournamentCutOff> TournamentCutOffs { get; set; }

        [JsonIgnore]
        public string WeekofYear
        {
            get
            {
                // The label is the two-digit day, abbreviated month and four-digit year,
                // upper-cased, with month names taken from the current culture.
                return WeekStart.ToString("dd MMM yyyy").ToUpper();
            }
        }
    }

    /// <summary>
    /// The cutoff weeks sit under the Data key, and TournamentCutOffWeeks then reads them from
    /// WeekGroups.
    /// </summary>
    public class TournamentCutOffResponse
    {
        [JsonPropertyName("Data")]
        public TournamentCutOffWeeks TournamentsResultSet { get; set; }
    }

    public class TournamentCutOffWeeks
    {
        [JsonPropertyName("WeekGroups")]
        public List<TournamentCutoffGroup> Weeks { get; set; }
    }

    /// <summary>
    /// This is the calendar counterpart of TournamentCutoffGroup with the same keys, but its events
    /// deserialize as base Tournament objects, so cutoff-only fields are not kept.
    /// </summary>
    public class TournamentGroup
    {
        [JsonPropertyName("WeekStart")]
        public DateTime WeekStart { get; set; }

        [JsonPropertyName("WeekEnd")]
        public DateTime WeekEnd { get; set; }

        [JsonPropertyName("WeekEvents")]
        public List<Tournament> Tournaments { get; set; }

        [JsonIgnore]
        public string WeekofYear
        {
            get
            {
                return WeekStart.ToString("dd MMM yyyy").ToUpper();
            }
        }
    }

    public class TournamentWeeks
    {
        [JsonPropertyName("WeekGroups")]
        public List<TournamentGroup> Weeks { get; set; }
    }
}
