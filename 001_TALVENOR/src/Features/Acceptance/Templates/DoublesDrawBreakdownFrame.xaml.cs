/*
 * A card that shows a doubles draw breakdown: the selected event binds to the summary grid, and a
 * response object fills the labels.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Acceptance.Templates
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DoublesDrawBreakdownFrame : Controls.CardFrame
	{
		public DoublesDrawBreakdownFrame()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Write-only; it sets the binding context of the summary grid alone, not the whole card.
		/// </summary>
		public Event AcceptanceDoublesSelectedEvent
		{ set { EventSummaryGrid.BindingContext = value; } }

		/// <summary>
		/// Neither data nor its DrawBreakdownDoublesFields may be null. Wild-card and qualifier
		/// counts are strings that show empty when null.
		/// </summary>
		public void SetAcceptanceListDoublesResponseData(AcceptanceListResponse data)
		{
			DoublesOriginalCutOffLbl.Text = $"{data.DoublesOriginalCutOff}";
			// The month abbreviation follows the current culture.
			RankDateLbl.Text = data.RankDate.ToString("dd MMM yyyy");
			DoublesDrawSizeLbl.Text = $"{data.DoublesDrawSize}";
			NumberOfAdvanceEntriesLbl.Text = $"{data.DrawBreakdownDoublesFields.NumberOfAdvanceEntries}";
			NumberOfOnSiteLbl.Text = $"{data.DrawBreakdownDoublesFields.NumberOfOnSite}";
			NumberOfWildCardsLbl.Text = data.DrawBreakdownDoublesFields.NumberOfWildCards ?? "";
			NumberOfQualifiersLbl.Text = data.DrawBreakdownDoublesFields.NumberOfQualifiers ?? "";
		}
	}
}
