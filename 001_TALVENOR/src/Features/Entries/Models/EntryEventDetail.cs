/*
 * Extends an event with one player's entry, all bound from JSON: status, choice, within, partner,
 * previous cutoff ranks and qualifying deadlines. The getters in the last region are not read from
 * JSON. They turn raw codes into display text, so status E becomes Entered, and they combine the
 * partner fields into one name.
 */
using TALVENOR.Converters;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
	[SuppressMessage("Design", "CA1034:Nested types should not be visible", Justification = "<Pending>")]
	public class EntryEventDetail : EntryEvent
	{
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

		/// <summary>
		/// Choice, Within and PrevEventYear pass through NullableIntConverter, so each may be null.
		/// </summary>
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
		[JsonPropertyName("QualyDrawSglEntryDeadline")]
		public DateTime? QualyDrawSglEntryDeadline { get; set; }

		[JsonConverter(typeof(NullableDateTimeConverter))]
		[JsonPropertyName("QualyDrawDblEntryDeadline")]
		public DateTime? QualyDrawDblEntryDeadline { get; set; }

		[JsonPropertyName("EligibleToWithdraw")]
		public int EligibleToWithdraw { get; set; }

		[JsonPropertyName("Mandatory")]
		public bool Mandatory { get; set; }

		[JsonPropertyName("IsDblOnSite")]
		public bool IsDblOnSite { get; set; }

		#region Other Properties

		[JsonIgnore]
		public string EntryStatusDisplay
		{
			get
			{
				// The comparison ignores case, so "e" also counts as entered. Any other status,
				// null included, falls through to Withdrawn, and UseProtectedRank appends "(PR)"
				// to either text.
				if (string.Compare(this.EntryStatus, "E", true) == 0)
				{
					return this.UseProtectedRank ? "Entered (PR)" : "Entered";
				}
				return this.UseProtectedRank ? "Withdrawn (PR)" : "Withdrawn";
			}
		}

		[JsonIgnore]
		public string ChoiceDisplay
		{
			get
			{
				// A withdrawn entry shows no choice. Otherwise only 1, 2 and 3 get text, so null
				// or 4 gives "--".
				if (string.Compare(this.EntryStatus, "W", true) == 0)
					return "--";
				switch (Choice)
				{
					case 1: return "1st Choice";
					case 2: return "2nd Choice";
					case 3: return "3rd Choice";
				}
				return "--";
			}
		}

		[JsonIgnore]
		public string WithinDisplay
		{
			get
			{
				if (string.Compare(this.EntryStatus, "W", true) == 0)
					return "--";

				// With Within 2 this gives "Up to 2 out"; only 0 maps to "--" here.
				return this.Within != 0 ? $"Up to {Within} out" : "--";
			}
		}

		[JsonIgnore]
		public string PartnerName
		{
			get
			{
				// A null or empty PartnerId yields an empty string whatever the name fields hold.
				// Otherwise Last, First and id "ab" give "Last, First (AB)", and a null id leaves
				// empty parentheses.
				if (string.IsNullOrEmpty(this.PartnerId))
					return string.Empty;

				return $"{this.PartnerLastName}, {this.PartnerFirstName} ({this.PartnerNatlId?.ToUpper()})";
			}
		}

		[JsonIgnore]
		public bool IsProtectedRankingSwitchPresent
		{
			get
			{
				// Fixed to true for every instance.
				bool isProtectedRankingSwitchPresent = true;

				return isProtectedRankingSwitchPresent;
			}
		}

		/// <summary>
		/// Lacks JsonIgnore, so unlike the computed properties above it is written and read under
		/// its own name.
		/// </summary>
		public bool IsProtectedRankingSwitchToggled { get; set; }
		#endregion
	}
}
