/*
 * Full preliminary data for one event: it extends Event with surface, deadline, prize,
 * previous-year cut-off ranks, singles and doubles draw breakdowns and the entry list. Computed
 * properties format these for display. Each cut-off pair property joins an accept rank and a draw
 * rank only when both are present. CutOffsStr is the only settable non-JSON property, so it is
 * never filled from the response.
 */
using TALVENOR.Converters;
using TALVENOR.Features.Localization;
using TALVENOR.Services;
using System;
using System.Text.Json.Serialization;
using Xamarin.Forms;

namespace TALVENOR.Features.Preliminary.Models
{
    public class PreliminaryResponse : Event
    {
        #region Members
        [JsonPropertyName("EventSurface")]
        public string EventSurface { get; set; }

        [JsonPropertyName("EntryDeadline")]
        public DateTime EntryDeadline { get; set; }

        [JsonPropertyName("EventTotalPrize")]
        public long? EventTotalPrize { get; set; }

        [JsonPropertyName("EventCurrencySymbol")]
        public string EventCurrencySymbol { get; set; }

        [JsonPropertyName("PrevEventYear")]
        [JsonConverter(typeof(NullableLongConverter))]
        public long? PrevEventYear { get; set; }

        [JsonPropertyName("PrevSglAcceptCutoffRank")]
        public string PrevSglAcceptCutoffRank { get; set; }

        [JsonPropertyName("PrevSglDrawCutoffRank")]
        public string PrevSglDrawCutoffRank { get; set; }

        [JsonPropertyName("PrevDblAcceptCutoffRank")]
        public string PrevDblAcceptCutoffRank { get; set; }

        [JsonPropertyName("PrevDblDrawCutoffRank")]
        public string PrevDblDrawCutoffRank { get; set; }

        [JsonPropertyName("PrevQSglAcceptCutoffRank")]
        public string PrevQSglAcceptCutoffRank { get; set; }

        [JsonPropertyName("PrevQSglDrawCutoffRank")]
        public string PrevQSglDrawCutoffRank { get; set; }

        [JsonPropertyName("PrevQDblAcceptCutoffRank")]
        public string PrevQDblAcceptCutoffRank { get; set; }

        [JsonPropertyName("PrevQDblDrawCutoffRank")]
        public string PrevQDblDrawCutoffRank { get; set; }

        [JsonPropertyName("EventDrawSize")]
        [JsonConverter(typeof(NullableLongConverter))]
        public long? EventDrawSize { get; set; }

        [JsonPropertyName("DrawBreakdownDoubles")]
        public DrawBreakdownDoubles DrawBreakdownDoubles { get; set; }

        [JsonPropertyName("DrawBreakdownSingles")]
        public DrawBreakdownSingles DrawBreakdownSingles { get; set; }

        [JsonPropertyName("PreliminaryList")]
        public System.Collections.Generic.List<PreliminaryData> PreliminaryList { get; set; }
        #endregion

        #region Computed
        /// <summary>
        /// Formats as a two-digit day and an abbreviated month name in the current culture.
        /// </summary>
        [JsonIgnore]
        public string EntryDeadlineStr => EntryDeadline.ToString("dd MMM");

        /// <summary>
        /// A null prize prints as 0; n0 adds group separators and no decimals, so "$" with 250000
        /// gives "$250,000" under an English culture.
        /// </summary>
        [JsonIgnore]
        public string PrizeMoneyStr => EventCurrencySymbol + string.Format("{0:n0}", EventTotalPrize.HasValue ? EventTotalPrize : 0);

        [JsonIgnore]
        public string CutOffsStr { get; set; }

        /// <summary>
        /// Fills the format item of Resources.CutOffsText with the previous year followed by a
        /// space, or with nothing when PrevEventYear is null.
        /// </summary>
        [JsonIgnore]
        public string CutOffsLabel => string.Format(Resources.CutOffsText, PrevEventYear != null ? PrevEventYear.ToString() + " " : string.Empty);

        /// <summary>
        /// Shows the main draw singles cut-offs as "accept / draw", so "45" and "60" give "45 /
        /// 60". If either is null or empty the result is empty. QS, MDD and QD follow the same rule
        /// for the qualifying singles and the doubles pairs.
        /// </summary>
        [JsonIgnore]
        public string MDS => (string.IsNullOrEmpty(PrevSglAcceptCutoffRank) || string.IsNullOrEmpty(PrevSglDrawCutoffRank)) ? "" : PrevSglAcceptCutoffRank + " / " + PrevSglDrawCutoffRank;

        [JsonIgnore]
        public string QS => (string.IsNullOrEmpty(PrevQSglAcceptCutoffRank) || string.IsNullOrEmpty(PrevQSglDrawCutoffRank)) ? "" : PrevQSglAcceptCutoffRank + " / " + PrevQSglDrawCutoffRank;

        /// <summary>
        /// Returns fixed English text, not text taken from Resources as CutOffsLabel does.
        /// </summary>
        [JsonIgnore]
        public string Empty => "Draw Size not comparable";

        [JsonIgnore]
        public string MDD => (string.IsNullOrEmpty(PrevDblAcceptCutoffRank) || string.IsNullOrEmpty(PrevDblDrawCutoffRank)) ? "" : PrevDblAcceptCutoffRank + " / " + PrevDblDrawCutoffRank;

        [JsonIgnore]
        public string QD => (string.IsNullOrEmpty(PrevQDblAcceptCutoffRank) || string.IsNullOrEmpty(PrevQDblDrawCutoffRank)) ? "" : PrevQDblAcceptCutoffRank + " / " + PrevQDblDrawCutoffRank;
        #endregion
    }
}
