/*
 * Shows a popup for one account requirement (a trip wire) with one or two action buttons, and
 * sends each tap to the right follow-up. The constructor that takes a TripWireAction fills in the
 * message and chooses either a terms/consent title or the alert header. It also stores each action
 * item as the BindingContext of its button. OnActionButtonClicked reads that item back and
 * switches on its TripWireType. Most branches close the popup through OnClosePopup, then open a
 * browser, start an email, push a TripWirePage, or broadcast the item on the "TripWireMessage"
 * MessagingCenter channel; terms acceptance instead calls the trip wire service first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using TALVENOR.Features.Login;
using System.Net;
using TALVENOR.Framework.Logs;
using TALVENOR.Framework.Navigation;
using TALVENOR.Features.Audit;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using TALVENOR.Features.TripWire.Model;
using Xamarin.Essentials;
using Plugin.Multilingual;

namespace TALVENOR.Features.TripWire {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TripWireDialogPage : Rg.Plugins.Popup.Pages.PopupPage {
        private readonly ITripWireService _tripWireService;
        private readonly IAuthenticationService _authenticationService;
        protected readonly ITelemetryService _pzTelemetryService;

        /// <summary>
        /// All three services come from the service locator, so they must be registered before the
        /// page is built; the TripWireAction constructor chains here to get InitializeComponent and
        /// the services first.
        /// </summary>
        public TripWireDialogPage() : base() {

            InitializeComponent();

            _tripWireService = TALVENOR.Utils.ServiceLocator.Instance.Resolve<ITripWireService>();
            _authenticationService = TALVENOR.Utils.ServiceLocator.Instance.Resolve<IAuthenticationService>();
            _pzTelemetryService = TALVENOR.Utils.ServiceLocator.Instance.Resolve<ITelemetryService>();




        }

        public TripWireDialogPage(TripWireAction tripWireAction) : this() {

            MessageLabelName.Text = tripWireAction.MessageId;

            bool isTAC = false;
            // The message id is compared case-insensitively with two localized resource strings. A
            // match marks a terms-and-conditions or consent-form dialog, which hides TitleLabel
            // and ErrorLogo and shows DialogTitle instead.
            if(string.Compare(tripWireAction.MessageId, TALVENOR.Features.Localization.Resources.TripWireTAndCMessage, StringComparison.OrdinalIgnoreCase) == 0) {
                isTAC = true;
                DialogTitle.Text = TALVENOR.Features.Localization.Resources.TAndC;

            } else if(string.Compare(tripWireAction.MessageId, TALVENOR.Features.Localization.Resources.TripWireElectronicConsentFormMessage, StringComparison.OrdinalIgnoreCase) == 0) {
                isTAC = true;
                DialogTitle.Text = TALVENOR.Features.Localization.Resources.ElectronicConsentFormTitle;
            }

            TitleLabel.IsVisible = ErrorLogo.IsVisible = !isTAC;
            DialogTitle.IsVisible = isTAC;


            //Build Dynamic Actions
            if(tripWireAction.Action2.IsActionNeeded) {
                Action1Button.ImageSource = tripWireAction.Action1.Icon;
                Action1Button.Text = tripWireAction.Action1.Title;

                Action2Button.Text = tripWireAction.Action2.Title;


                Action1Button.BindingContext = tripWireAction.Action1;
                Action2Button.BindingContext = tripWireAction.Action2;
                TripwireActionStack.IsVisible = true;
            } else {
                SingleActionButton.ImageSource = tripWireAction.Action1.Icon;
                SingleActionButton.Text = tripWireAction.Action1.Title;
                SingleActionButton.BindingContext = tripWireAction.Action1;
                SingleActionButton.IsVisible = true;
            }


            // Records a page-load audit event for this dialog each time it is built with an
            // action.
            _pzTelemetryService.SendAuditInfo("TripWireDialog", ActionType.PageLoad, LogType.Message, 0);

        }


        /// <summary>
        /// Every action button uses this handler. Senders whose BindingContext is not a
        /// TripWireActionItem are ignored, and exceptions from any branch are caught here so they
        /// do not leave the async void handler.
        /// </summary>
        async void OnActionButtonClicked(object sender, EventArgs e) {
            try {
                var tripWireItem = (sender as Button).BindingContext;
                if(tripWireItem is TripWireActionItem actionItem) {
                    switch(actionItem.TripWireType) {
                        #region Alert
                        case TripWireType.IsAccountLocked:
                        case TripWireType.IsAccountInactive:
                        case TripWireType.IsMandatoryPhysicalAfterGracePeriod:
                            await OnClosePopup();
                            // Starts an email with an empty subject and body to a single fixed
                            // recipient, after the popup is closed.
                            await TALVENOR.Utils.EmailTask.SendEmail("", "", new List<string> { "members@players-help.example" });
                            break;
                        #endregion

                        #region Open banner and Launch Site Dues

                        // The popup is not closed here; AcceptTermsAndCondition closes it only
                        // after the service reports success, so an error message can show in the
                        // dialog.
                        case TripWireType.IsTermsAndConditionsRequired:
                            await AcceptTermsAndCondition(actionItem);
                            break;
                        case TripWireType.IsTippDueAfterGracePeriod:
                        case TripWireType.IsElectronicConsentFormRequired:
                            await OnClosePopup();
                            await Browser.OpenAsync("https://www.players-portal.example");
                            break;
                        #endregion

                        #region Dues
                        case TripWireType.IsDuesPaymentDuringGracePeriod:
                        case TripWireType.IsDuesPaymentAfterGracePeriod:
                            await OnClosePopup();
                            // ActionId 1 opens the portal in the browser; any other id is
                            // broadcast on TripWireMessage for a subscriber to handle.
                            if(actionItem.ActionId == 1)
                                await Browser.OpenAsync("https://www.players-portal.example");
                            else {
                                MessagingCenter.Send<TripWireActionItem>(actionItem, "TripWireMessage");
                            }

                            break;
                        #endregion

                        #region Mandatory
                        // NavigateToTripWirePage closes the popup itself, so these three cases do
                        // not call OnClosePopup first.
                        case TripWireType.IsBioInfoIncomplete:
                            await NavigateToTripWirePage("ChangeBio");
                            break;
                        case TripWireType.IsFinancialInfoIncomplete:
                            await NavigateToTripWirePage("ChangeBankInfo");
                            break;
                        case TripWireType.IsPasswordChangeRequired:
                            await NavigateToTripWirePage("ChangePassword");
                            break;
                        case TripWireType.IsHeadshotMissing:
                            await OnClosePopup();
                            // OnClosePopup has already run, and for ActionId 1
                            // NavigateToTripWirePage calls it again; that second call pops only if
                            // a popup is still on the stack.
                            if(actionItem.ActionId == 1)
                                await NavigateToTripWirePage("ChangePhotoInfo");
                            else
                                MessagingCenter.Send<TripWireActionItem>(actionItem, "TripWireMessage");
                            break;
                        case TripWireType.IsMandatoryPhysicalDuringGracePeriod:
                            await OnClosePopup();
                            MessagingCenter.Send<TripWireActionItem>(actionItem, "TripWireMessage");
                            break;
                        case TripWireType.IsTippDueDuringGracePeriod:

                            // Both branches close the popup first: ActionId 1 opens the portal,
                            // any other id is broadcast on TripWireMessage.
                            if(actionItem.ActionId == 1) {
                                await OnClosePopup();
                                await Browser.OpenAsync("https://www.players-portal.example");
                            } else {
                                await OnClosePopup();
                                MessagingCenter.Send<TripWireActionItem>(actionItem, "TripWireMessage");
                            }

                            break;
                        #endregion



                    }
                }
            } catch(Exception) {

            }
        }
        /// <summary>
        /// Closes the popup, then pushes an animated modal TripWirePage for the key onto the main
        /// page's navigation, so the page appears above the app rather than under a popup.
        /// </summary>
        private async Task NavigateToTripWirePage(string key) {
            await OnClosePopup();
            await Application.Current.MainPage.Navigation.PushModalAsync(new TripWirePage(key), true);
        }

        async void OnClosePopupTapped(object sender, EventArgs e) {
            await OnClosePopup();
        }
        /// <summary>
        /// Pops the top popup without animation. The stack is checked first so an empty stack is
        /// skipped, and any exception goes to telemetry instead of to the caller.
        /// </summary>
        private async Task OnClosePopup() {
            try {
                if(Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Any()) {
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(false);
                }
            } catch(Exception ex) {
                _pzTelemetryService.TrackException(ex);
            }
        }

        private async Task AcceptTermsAndCondition(TripWireActionItem tripWireItem) {
            // IsBusy drops repeated taps while a request is running.
            if(IsBusy)
                return;

            IsBusy = true;
            AdditionalInfoErrorLabel.Text = string.Empty;
            try {
                if(Connectivity.NetworkAccess == NetworkAccess.Internet) {
                    // Calls the service only with internet access. A null response, a null
                    // TCContent, IsSuccess false, no network or an exception all end with the same
                    // ErrorMsg text in AdditionalInfoErrorLabel.
                    var tripTCResponse = await _tripWireService.AcceptTermsAndCondition(_authenticationService.UserName);

                    if(tripTCResponse != null && tripTCResponse.TCContent != null) {
                        if(tripTCResponse.TCContent.IsSuccess) {
                            await OnClosePopup();
                            // On success the popup is closed before the item is broadcast, so
                            // subscribers act with the dialog gone.
                            MessagingCenter.Send<TripWireActionItem>(tripWireItem, "TripWireMessage");
                        } else {
                            AdditionalInfoErrorLabel.Text = TALVENOR.Features.Localization.Resources.ErrorMsg;
                        }
                    } else {
                        AdditionalInfoErrorLabel.Text = TALVENOR.Features.Localization.Resources.ErrorMsg;
                    }
                } else {
                    AdditionalInfoErrorLabel.Text = TALVENOR.Features.Localization.Resources.ErrorMsg;

                }
            } catch(Exception e) {
                AdditionalInfoErrorLabel.Text = TALVENOR.Features.Localization.Resources.ErrorMsg;
                _pzTelemetryService.TrackException(e);
            } finally {
                IsBusy = false;
                // The label was cleared on entry, so after a successful run it stays hidden; it is
                // shown only when one of the failure paths has set its text.
                AdditionalInfoErrorLabel.IsVisible = !string.IsNullOrEmpty(AdditionalInfoErrorLabel.Text);

            }
        }

        /// <summary>
        /// Returning false keeps the popup open when the user taps outside it, so they must choose
        /// one of the action buttons.
        /// </summary>
        protected override bool OnBackgroundClicked() {
            return false;
        }

        /// <summary>
        /// Returns false for a back press, reporting it as not handled by this page.
        /// </summary>
        protected override bool OnBackButtonPressed() {
            return false;
        }


    }
}
