using System;
using System.Collections.Generic;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Login;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Withdrawals.Models;
using TALVENOR.Features.Withdrawals.Templates;
using TALVENOR.Framework;
using TALVENOR.Models.Enums;
using TALVENOR.Templates.NavBars;
using Rg.Plugins.Popup.Services;
using TALVENOR.Utils;
using Xamarin.Forms;

namespace TALVENOR.Features.Withdrawals
{
    /// <summary>
    /// Page contains confirmation of proposed withdrwals by the user
    /// </summary>
    public partial class WithdrawalConfirmPage : ContentBasePage
    {
        #region Private Variables

        /// <summary>
        /// Indicates an instance of withdraw service
        /// </summary>
        private readonly IWithdrawalService _withdrawalService;

        /// <summary>
        /// Indicates an instance of authentication service
        /// </summary>
        private readonly IAuthenticationService _authService;

        /// <summary>
        /// Tab type will be confirmed for the user
        /// </summary>
        private readonly int _tabTypeSlot;

        /// <summary>
        /// List of withdrawals that have been chosen by the user
        /// </summary>
        private readonly List<WithdrawalEventDetail> _quatezoUserWithdrawalDetails;

        /// <summary>
        /// Deadline date to which the user can change his withdrawal choice
        /// </summary>
        private readonly DateTime _withdrawalDeadlineDate;

        #endregion



        #region Constructor(s)

        /// <summary>
        /// Initializes component
        /// </summary>
        public WithdrawalConfirmPage()
        {
            InitializeComponent();

            // Both the shell back arrow and Cancel go through OnBackPress, so leaving the page
            // follows the same path either way.
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = Application.Current.Resources["BackArrowIconDark"] as FontImageSource,
                Command = new Command(async () => await OnBackPress())
            });

            // Initializing variable(s)
            _withdrawalService = ServiceLocator.Instance.Resolve<IWithdrawalService>();
            _authService = ServiceLocator.Instance.Resolve<IAuthenticationService>();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="WithdrawalConfirmPage"/> class with its related input
        /// data
        /// </summary>
        /// <param name="inputParams">
        /// Contains the data that will be bound with the UI(user-interface) controls
        /// </param>
        public WithdrawalConfirmPage(WithdrawalConfirmInput inputParams) : this()
        {
            // Specifying default values for variable(s)
            if (inputParams != null)
            {
                _quatezoUserWithdrawalDetails = inputParams.QUATEZOUserWithdrawalDetails;
                // Mutates the caller's items in place: a protected-rank suffix is appended to each
                // name here, so rebuilding this page from the same list appends it again.
                _quatezoUserWithdrawalDetails.ForEach(objWithdrawal =>
                {
                    if (objWithdrawal.UseProtectedRank)
                    {
                        objWithdrawal.EventDisplayName += Localization.Resources.PRText;
                    }
                });

                // Binding with UI
                BindableLayout.SetItemsSource(QUATEZOUserWithdrawalDetailsStack, _quatezoUserWithdrawalDetails);

                _tabTypeSlot = inputParams.WithdrawalTab;
                _withdrawalDeadlineDate = inputParams.WithdrawalDeadlineDate;

                // The deadline is formatted once and used both in the summary sentence and in the
                // deadline label, so the two always match.
                var withdrawalDeadlineDate = inputParams.WithdrawalDeadlineDate.ToString("dd MMM yyyy");
                switch (_tabTypeSlot)
                {
                    // The tab is stored as an int and compared against the enum; an unknown value
                    // leaves both confirmation labels empty.
                    case (int)WithdrawalTabType.Singles:
                        ConfirmMessageLbl.Text = Localization.Resources.ConfirmSinglesWithdrawalMsg.ToUpper();
                        ConfirmDetailedMsgLbl.Text = Localization.Resources.WithdrawalConfirmDetailMsg;
                        break;
                    case (int)WithdrawalTabType.Doubles:
                        ConfirmMessageLbl.Text = Localization.Resources.ConfirmDoublesWithdrawalMsg.ToUpper();
                        // Only the Doubles tab adds the extra entry message to the detail text.
                        ConfirmDetailedMsgLbl.Text = Localization.Resources.WithdrawalConfirmDetailMsg +
                                                     Localization.Resources.EntryMsgForChDoublesWithdrawal;
                        break;
                    case (int)WithdrawalTabType.DoublesOnSite:
                        ConfirmMessageLbl.Text = Localization.Resources.ConfirmDoublesOnSiteWithdrawalMsg.ToUpper();
                        ConfirmDetailedMsgLbl.Text = Localization.Resources.WithdrawalConfirmDetailMsg;
                        break;
                }
                
                // The format string takes three arguments in order: the number of selected
                // withdrawals, the total number of events, and the formatted deadline.
                WithdrawnTournamentsMsgLbl.Text = string.Format(Localization.Resources.WithdrawnTournamentsMsg,
                    _quatezoUserWithdrawalDetails.Count, inputParams.TotalWithdrawalEvents, withdrawalDeadlineDate);
                DeadlineDateMessageLbl.Text = withdrawalDeadlineDate;
            }

            // Runs even when the input is null; in that case the list field stays null and Confirm
            // would post a null list.
            PZTelemetryService.SendAuditInfo("WithdrawalConfirmation", ActionType.PageLoad, LogType.Message, 0);
        }

        #endregion


        #region EVENT HANDLERS

        /// <summary>
        /// Confirms the proposed changes by the user
        /// </summary>
        /// <param name="sender">The instance that is raising the triggering event</param>
        /// <param name="e">Contains the input data associated with the triggering event</param>
        private async void OnConfirmClicked(object sender, EventArgs e)
        {
            // Specifying default values for variable(s)
            ActivityIndicator.IsBusy = true;

            try
            {
                // Hides any earlier error message so a new attempt starts with no stale error on
                // screen.
                ActivityIndicator.ShowMessage = false;
                WithdrawalConfirmEventResponse withdrawalConfirmedResult = null;
                // Any tab other than Singles, including DoublesOnSite, is posted through the
                // doubles endpoint.
                if (_tabTypeSlot == (int)WithdrawalTabType.Singles)
                {
                    withdrawalConfirmedResult =
                        await _withdrawalService.PostSinglesWithdrawalsSelected(_authService.UserName,
                            _quatezoUserWithdrawalDetails);
                }
                else
                {
                    withdrawalConfirmedResult =
                        await _withdrawalService.PostDoublesWithdrawalsSelected(_authService.UserName,
                            _quatezoUserWithdrawalDetails);
                }

                // A null response from the service falls through without navigating or showing a
                // popup; the page only stops showing busy.
                if (withdrawalConfirmedResult != null)
                {
                    // Proceeding with next page
                    var confirmedWithdrawalList = withdrawalConfirmedResult.Data.FindAll(obj => obj.WasSaveSuccessful);
                    // Only items the server reports as saved go on to the receipt; an empty Data
                    // list or all-failed saves end in the alert popup instead.
                    if (confirmedWithdrawalList.Count > 0)
                    {
                        foreach (var withdrawalConfirm in confirmedWithdrawalList)
                        {
                            // Items are matched by EventId only; if the list holds the same
                            // EventId twice, only the first match is updated. Server results with
                            // no matching local item are ignored.
                            var matchWithdrawalItem = _quatezoUserWithdrawalDetails.Find(obj =>
                                obj.EventId == withdrawalConfirm.EventId);
                            if (matchWithdrawalItem != null)
                            {
                                matchWithdrawalItem.Choice = withdrawalConfirm.Choice;
                                matchWithdrawalItem.Within = withdrawalConfirm.Within;
                                matchWithdrawalItem.EntryDate = withdrawalConfirm.EntryDate;
                                matchWithdrawalItem.WasSaveSuccessful = withdrawalConfirm.WasSaveSuccessful;
                                // The server may omit the doubles on-site flags; a missing value
                                // is stored as false.
                                matchWithdrawalItem.IsDoublesOnSiteEntry = withdrawalConfirm.IsDoublesOnSiteEntry ?? false;
                                matchWithdrawalItem.EnterDoublesOnSiteMainDrawOnly =
                                    withdrawalConfirm.EnterDoublesOnSiteMainDrawOnly ?? false;
                            }
                        }

                        var withdrawalConfirmInput = new WithdrawalConfirmInput
                        {
                            QUATEZOUserWithdrawalDetails = _quatezoUserWithdrawalDetails,
                            WithdrawalTab = _tabTypeSlot,
                            WithdrawalDate = DateTime.Now,
                            WithdrawalDeadlineDate = _withdrawalDeadlineDate
                        };

                        await NavigateToAsync(new WithdrawalReceiptPage(withdrawalConfirmInput));
                    }
                    else
                    {
                        // Showing popup as no withdrawal was saved successfully on the server
                        var withdrawalPopUp = new WithdrawalAlertTemplate
                        {
                            CloseWhenBackgroundIsClicked = true,
                            BackgroundInputTransparent = true
                        };
                        await PopupNavigation.Instance.PushAsync(withdrawalPopUp, true);
                    }
                }
            }
            catch(Exception exception)
            {
                ActivityIndicator.ShowMessage = true;
                ActivityIndicator.IsTryAgainButtonVisible = false;
                ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(exception);
            }
            finally
            {
                // Always clears the busy state, whether the confirm succeeded, showed the popup or
                // failed.
                ActivityIndicator.IsBusy = false;
            }
        }


        /// <summary>
        /// Cancels the proposed changes by the user and NAVIGATES back to withdrawals page
        /// </summary>
        /// <param name="sender">The instance that is raising the triggering event</param>
        /// <param name="e">Contains the input data associated with the triggering event</param>
        private async void OnCancelClicked(object sender, EventArgs e)
        {
            await OnBackPress();
        }


        /// <summary>
        /// Handles the trigger when there is a retry attempt
        /// </summary>
        /// <param name="sender">The instance that is raising the triggering event</param>
        /// <param name="e">Contains data associated with the triggering event</param>
        private void OnRetryTapped(object sender, EventArgs e)
        {
            // Retrying clears the message first and then reruns the whole confirm flow, which
            // posts the full list again.
            ActivityIndicator.ShowMessage = false;
            OnConfirmClicked(sender, e);
        }

        #endregion
    }
}
