/*
 * Shows a singles draw breakdown card, binding its event summary grid to a selected event and
 * filling labels from acceptance list data.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TALVENOR.Controls;
using TALVENOR.Features.Localization;

namespace TALVENOR.Features.Acceptance.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SinglesDrawBreakdownFrame : TALVENOR.Controls.CardFrame
    {
        public SinglesDrawBreakdownFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only: the assigned event becomes the binding context of the summary grid only,
        /// leaving the other labels unchanged.
        /// </summary>
        public Event AcceptanceSelectedEvent {
            set { 
                EventSummaryGrid.BindingContext = value;
            }
        }

        /// <summary>
        /// Both data and DrawBreakdownSinglesFields must be non-null, or a dereference throws.
        /// </summary>
        public void SetAcceptanceListSinglesResponseData(AcceptanceListResponse data) {
            OriginalCutOffLbl.Text = $"{data.OriginalCutOff}";
            RankDateLbl.Text = data.RankDate.ToString("dd MMM yyyy");
            NumberofDirectAcceptanceLbl.Text = $"{data.DrawBreakdownSinglesFields.NumberOfDirectAcceptances}";
            NumberOfWildCardsLbl.Text = data.DrawBreakdownSinglesFields.NumberOfWildCards ?? "";
            NumberOfQualifiersLbl.Text = data.DrawBreakdownSinglesFields.NumberOfQualifiers ?? "";
            NumberOfSpecialExemptsLbl.Text = $"{data.DrawBreakdownSinglesFields.NumberOfSpecialExempts}";
        }
    }
}
