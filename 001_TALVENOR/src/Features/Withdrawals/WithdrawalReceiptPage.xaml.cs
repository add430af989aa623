/*
 * Shows a receipt after withdrawals are submitted. The constructor keeps only the withdrawal
 * details that saved, binds them to a stack, and fills the date, name and heading labels according
 * to the tab type. If any detail failed to save, it opens an alert popup. OnApplyTemplate sets the
 * title of the templated nav bar, and the entry button returns to the root page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVENOR.Controls;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Withdrawals;
using TALVENOR.Features.Withdrawals.Models;
using TALVENOR.Features.Withdrawals.Templates;
using TALVENOR.Framework;
using TALVENOR.Templates.NavBars;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Withdrawals
{
    #region Xaml

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithdrawalReceiptPage
    {
        /// <summary>
        /// Holds the integer value of a WithdrawalTabType, which picks the heading and email text
        /// in the constructor.
        /// </summary>
        private readonly int _tabTypeSlot;
        private readonly List<WithdrawalEventDetail> _quatezoUserWithdrawalDetails;
        private readonly DateTime _withdrawalDeadlineDate;

        #region Constructors

        public WithdrawalReceiptPage()
        {
            InitializeComponent();

            Xamarin.Forms.Shell.SetNavBarIsVisible(this, false);
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent has created the named
        /// controls before they are filled.
        /// </summary>
        public WithdrawalReceiptPage(WithdrawalConfirmInput inputParams) : this()
        {
            if (inputParams != null)
            {
                // Keeps only the entries whose save succeeded, so failed entries are never listed
                // on the receipt.
                var results = inputParams.QUATEZOUserWithdrawalDetails
                    .Where(k => k.WasSaveSuccessful)?
                    .ToList();
                _quatezoUserWithdrawalDetails = results;
                BindableLayout.SetItemsSource(QUATEZOUserWithdrawalDetailsStack, _quatezoUserWithdrawalDetails);
                _tabTypeSlot = inputParams.WithdrawalTab;
                _withdrawalDeadlineDate = inputParams.WithdrawalDeadlineDate;

                WithdrawalDeadlineDateLbl.Text = _withdrawalDeadlineDate.ToString("dd MMM yyyy");
                PlayerNameLbl.Text = $@"{App.UserSession.FirstName} {App.UserSession.LastName}";
                PVBDateTimeLbl.Text = inputParams.WithdrawalDate.ToString("dd MMM yyyy h:mm:ss tt");
                // Shows the withdrawal time shifted by six hours; for example, 10:00:00 AM is
                // shown as 4:00:00 PM.
                MonteCarloDateTimeLbl.Text = inputParams.WithdrawalDate.AddHours(6).ToString("dd MMM yyyy h:mm:ss tt");

                // Other tab values leave the heading and email labels empty.
                switch (_tabTypeSlot)
                {
                    case (int)WithdrawalTabType.Singles:
                        SubmittedLbl.Text = Localization.Resources.SinglesWithdrawalSubmittedText.ToUpper();
                        EmailLbl.Text = Localization.Resources.SingleEmailSentText;
                        break;
                    case (int)WithdrawalTabType.Doubles:
                        SubmittedLbl.Text = Localization.Resources.DoublesWithdrawalSubmittedText.ToUpper();
                        EmailLbl.Text = Localization.Resources.DoublesEmailSentText;
                        break;
                    case (int)WithdrawalTabType.DoublesOnSite:
                        SubmittedLbl.Text = Localization.Resources.DoublesOnSiteWithdrawalSubmittedText.ToUpper();
                        EmailLbl.Text = Localization.Resources.DoublesEmailSentText;
                        break;
                }

                // The counts differ only when some entries failed to save; for example, 3
                // submitted and 2 saved opens the alert.
                if (inputParams.QUATEZOUserWithdrawalDetails.Count != _quatezoUserWithdrawalDetails.Count)
                {
                    // OpenAlert is async void, so the constructor does not wait for the popup to
                    // appear.
                    OpenAlert();
                }

                // Reached only with non-null input; with null input no labels are filled and this
                // visibility is not set here.
                MainGrid.IsVisible = true;
            }
            // Runs for null input too, so every construction through this overload logs a page
            // load.
            PZTelemetryService.SendAuditInfo("WithdrawalReceipt", ActionType.PageLoad, LogType.Message);
        }

        #endregion

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Looks up the nav bar template by name, so the title can be set once the control
            // template is applied.
            var template = GetTemplateChild("BasicTitleNavBarTemplateName") as BasicTitleNavBarTemplate;

            template.HeaderTitle = Localization.Resources.WithdrawalReceiptTitle.ToUpper();
        }

        private async void OpenAlert()
        {
            // Tapping the background closes the alert.
            var popUp = new WithdrawalAlertTemplate()
            {
                CloseWhenBackgroundIsClicked = true,
                BackgroundInputTransparent = true
            };
            await PopupNavigation.Instance.PushAsync(popUp, true);
        }

        /// <summary>
        /// Pops back to the root of the current Shell navigation stack, which removes this receipt
        /// page.
        /// </summary>
        private async void OnEntryButtonClicked(object sender, EventArgs e)
        {
            await Xamarin.Forms.Shell.Current.Navigation.PopToRootAsync();
        }
    }

    #endregion
}
