/*
 * Code-behind for a prize money page with three sections chosen from a header filter menu:
 * receipts by tournament event, a tax section, and an editable bank details form. Choosing a menu
 * slot hides every section, shows the chosen one, loads its data on first use and sends a
 * page-load audit entry. Every load and the save share the activity status grid, whose IsBusy flag
 * blocks overlapping calls and whose message and retry button report the result. Bank details are
 * held in one PMBankDetails object, and a JSON snapshot of it marks the data as loaded and lets
 * Cancel restore the last loaded or saved values. Retry re-runs the loader for the current slot,
 * which returns early when its data is already cached.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Common;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Login;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using TALVENOR.Features.ProfilePrizeMoney.Services;
using TALVENOR.Framework;
using TALVENOR.Framework.Validations;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfilePrizeMoney
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrizeMoneyPage : ContentBasePage
    {
        IPrizeMoneyService _prizeMoneyService { get; }
        Login.IAuthenticationService _authenticationService { get; }
        List<TournamentEventPM> _tournamentEvents { get; set; }
        PMBankDetails _bankDetails { get; set; }
        string _bankDetailsJson { get; set; }
        TournamentEventPM _receiptSelectedEvent { get; set; }
        /// <summary>
        /// Shared country-picker item with Id -1, shown whenever a stored country is empty; the
        /// same instance is reused by the nationality and both address pickers.
        /// </summary>
        QUATEZOCheckMenuItem _selectACountryItem { get; set; } = new QUATEZOCheckMenuItem { Title = Localization.Resources.SelectText, Id = -1 };
        int _currentpage;
        FilterTextHeaderControl _navFilterControl { get; set; }

        public PrizeMoneyPage()
        {
            // Services are resolved after InitializeComponent; the menu bar is set up last, and
            // must be set up in the constructor because OnAppearing reads _navFilterControl
            // without a null check.
            InitializeComponent();
            _prizeMoneyService = ServiceLocator.Instance.Resolve<IPrizeMoneyService>();
            _authenticationService = ServiceLocator.Instance.Resolve<Login.IAuthenticationService>();
            activityStatusGrid.RetryTapped += ActivityStatusGrid_RetryTapped;
            ReceiptTabSection.IsReceiptEventSelected = false;
            // Replaces the shell back button with the dark arrow icon and routes its tap through
            // OnBackPress.
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (ImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => await OnBackPress())
            });
            InitMenuNavigationBar();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // A null selection means this is the first appearance: the first menu item is selected
            // and its section is loaded. Later appearances keep the current section and its loaded
            // data and only log the page view again.
            if (_navFilterControl.SelectedItem == null)
            {
                _navFilterControl.SelectedItem = _navFilterControl.ItemsSource.FirstOrDefault();
                await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
            }
            else
            {
                await PZTelemetryService.SendAuditInfo($"PrizeMoney/{_navFilterControl.SelectedItem.Title}", ActionType.PageLoad, LogType.Message, 0);
            }

            PZTelemetryService.SetName("PrizeMoney", "PrizeMoney");
        }

        protected void InitMenuNavigationBar()
        {
            // The filter control lives in the shell header template, so it is found by name rather
            // than through a generated field.
            _navFilterControl = this.ShellHeaderTemplateName.FindByName<FilterTextHeaderControl>("NavFilterControl");
            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
            // Dividing pixels by density gives the height in device-independent units. For
            // example, 2400 px at density 3.0 gives 800, so the list height is 800 - 165 = 635 on
            // Android and 800 - 105 = 695 on other platforms.
            double height = mainDisplayInfo.Height / mainDisplayInfo.Density;
            int maxHeight = Device.RuntimePlatform == Device.Android ? 165 : 105;
            _navFilterControl.ListHeight = (int)height - maxHeight;
            _navFilterControl.FilterHeaderTitle = Localization.Resources.MyPrizeMoneyTitle.ToUpper();
            _navFilterControl.BorderColor = Color.Gray;
            _navFilterControl.ItemsSource = QUATEZOMenuGenerator.GetProfilePrizeMoneyNavigationMenu();
            // Only the header text is set here; SelectedItem stays null so that OnAppearing can
            // tell the first appearance apart.
            _navFilterControl.FilterValue = _navFilterControl.ItemsSource.FirstOrDefault().Title;
            _navFilterControl.FilterControlSelectedTapped += NavFilterControl_FilterControlSelectedTapped;
        }

        private async void NavFilterControl_FilterControlSelectedTapped(object sender, EventArgs e)
        {
            // IsBusy is set around the whole switch so the header shows activity.
            // OnFilterMenuChanged clears it first, because the loaders return at once while IsBusy
            // is true.
            activityStatusGrid.IsBusy = true;
            activityStatusGrid.ShowMessage = false;
            _navFilterControl = sender as FilterTextHeaderControl;
            await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
            // The header text is updated after the section has loaded.
            _navFilterControl.FilterValue = _navFilterControl.SelectedItem.Title;
            activityStatusGrid.IsBusy = false;
        }

        private async void BackCloseButton_Clicked(object sender, EventArgs e)
        {
            await base.OnBackPress();
        }

        /// <summary>
        /// Slot 1 is receipts, 2 is taxes and 3 is bank details, matching the Ids used in
        /// ActivityStatusGrid_RetryTapped. Any other value leaves every section hidden.
        /// </summary>
        async Task OnFilterMenuChanged(int slot)
        {
            // Clearing IsBusy here lets GetTournamentsEvents and LoadBankDetailData run when this
            // is called from the tap handler, which has just set IsBusy to true.
            activityStatusGrid.IsBusy = false;
            HideAllTabs();
            // Clears any message or retry button left over from the previous section.
            activityStatusGrid.IsTryAgainButtonVisible = activityStatusGrid.ShowMessage = false;
            switch (slot)
            {
                case 1:
                    ReceiptTabSection.IsVisible = true;
                    // The receipt section is shown before its events load. A cached non-empty
                    // event list returns immediately, so switching back costs no request.
                    await GetTournamentsEvents();
                    await PZTelemetryService.SendAuditInfo($"PrizeMoney/Receipts", ActionType.PageLoad, LogType.Message, 0);
                    break;
                case 2:
                    // The tax section has no data to load; it only opens an external site on tap.
                    TaxTabSection.IsVisible = true;
                    await PZTelemetryService.SendAuditInfo($"PrizeMoney/Taxes", ActionType.PageLoad, LogType.Message, 0);
                    break;
                case 3:
                    // Bank details load before the section becomes visible, so the form is filled
                    // by the time it is shown.
                    await LoadBankDetailData();
                    BankDetailTabSection.IsVisible = true;
                    await PZTelemetryService.SendAuditInfo($"PrizeMoney/BankDetails", ActionType.PageLoad, LogType.Message, 0);
                    break;
            }
        }

        private void HideAllTabs()
        {
            ReceiptTabSection.IsVisible = false;
            TaxTabSection.IsVisible = false;
            BankDetailTabSection.IsVisible = false;
        }

        /// <summary>
        /// Loads the player's bank details once. A non-empty _bankDetailsJson means they are
        /// already loaded, so the call returns and keeps any unsaved edits in the form. It also
        /// returns while any other load or save holds IsBusy.
        /// </summary>
        public async Task LoadBankDetailData()
        {
            if (activityStatusGrid.IsBusy) { return; }
            if (!string.IsNullOrEmpty(_bankDetailsJson)) { return; }
            activityStatusGrid.IsBusy = true;
            try
            {

                activityStatusGrid.IsTryAgainButtonVisible = activityStatusGrid.ShowMessage = false;

                PMBankDetailsResponse pmBankDetailResponse = await _prizeMoneyService.GetPrizeMoneyBankDetails(_authenticationService.UserName);

                // Both a null response and a response with no data count as no details. In that
                // case the form gets an empty PMBankDetails, no snapshot is stored, and the next
                // visit asks the server again.
                if (pmBankDetailResponse?.PMBankDetailsData != null)
                {
                    activityStatusGrid.ShowMessage = false;
                    _bankDetails = pmBankDetailResponse.PMBankDetailsData;
                    // This snapshot is the loaded flag checked above and the copy that Cancel
                    // deserializes to discard edits.
                    _bankDetailsJson = JsonSerializer.Serialize(_bankDetails);

                    // The form is filled before HasBankDetail is set, so the section reveals
                    // fields that already hold the loaded values.
                    SetBankDetailsInfo();

                    BankDetailTabSection.HasBankDetail = true;
                }
                else
                {
                    _bankDetails = new PMBankDetails();
                    BankDetailTabSection.HasBankDetail = false;
                }
            }
            catch (Exception ex)
            {
                // On failure the snapshot stays empty, so Retry or Cancel can run
                // LoadBankDetailData again.
                BankDetailTabSection.HasBankDetail = false;
                activityStatusGrid.IsTryAgainButtonVisible = true;
                activityStatusGrid.CurrentState = PageState.Failed;
                activityStatusGrid.Message = Localization.Resources.ErrorMessage;
                activityStatusGrid.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                // Runs on every path, including the early exits inside the try, so the busy flag
                // is always released.
                activityStatusGrid.IsBusy = false;
            }
        }

        /// <summary>
        /// Loads the player's tournament events for the receipt picker. The list is cached only
        /// when it has at least one event; an empty list from an earlier call is fetched again on
        /// the next visit.
        /// </summary>
        private async Task GetTournamentsEvents()
        {
            if (_tournamentEvents != null && _tournamentEvents.Any()) { return; }
            if(activityStatusGrid.IsBusy) { return; }
            activityStatusGrid.IsBusy = true;
            try {
                var tournamentEvtResponse = await _prizeMoneyService.GetTournamentEvents(App.UserSession.PlayerId);
                // A null response and a response with no events get the same treatment: an empty
                // cache, the no-tournaments message and a retry button.
                if (tournamentEvtResponse != null)
                {
                    if (tournamentEvtResponse?.TournamentEvents != null && tournamentEvtResponse.TournamentEvents.Any())
                    {
                        activityStatusGrid.ShowMessage = false;
                        activityStatusGrid.Message = string.Empty;
                        // Newest year first. For events from 2023, 2021 and 2022, the order
                        // becomes 2023, 2022, 2021, and SetFilterControlSource numbers them 1, 2
                        // and 3 in that order.
                        _tournamentEvents = tournamentEvtResponse.TournamentEvents.OrderByDescending(k => k.EventYear).ToList();
                        SetFilterControlSource();
                        ReceiptTabSection.HasTournamentEvnets = true;
                    }
                    else
                    {
                        _tournamentEvents = new List<TournamentEventPM>();
                        ReceiptTabSection.HasTournamentEvnets = false;
                        activityStatusGrid.CurrentState = PageState.Failed;
                        activityStatusGrid.ShowMessage = true;
                        activityStatusGrid.IsTryAgainButtonVisible = true;
                        activityStatusGrid.Message = Localization.Resources.NoTournamentsMsg;
                    }
                }
                else
                {
                    _tournamentEvents = new List<TournamentEventPM>();
                    ReceiptTabSection.HasTournamentEvnets = false;
                    activityStatusGrid.CurrentState = PageState.Failed;
                    activityStatusGrid.ShowMessage = true;
                    activityStatusGrid.IsTryAgainButtonVisible = true;
                    activityStatusGrid.Message = Localization.Resources.NoTournamentsMsg;
                }
            }
            catch (Exception ex)
            {
                // On an exception _tournamentEvents is left as it was. When it was null, the later
                // receipt lookup in ReceiptTabSection_FilterSelectedTapped would dereference null.
                ReceiptTabSection.HasTournamentEvnets = false;
                activityStatusGrid.ShowMessage = true;
                activityStatusGrid.CurrentState = PageState.Failed;
                activityStatusGrid.IsTryAgainButtonVisible = true;
                activityStatusGrid.Message = Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
            finally {
                activityStatusGrid.IsBusy = false;
            }
        }

        /// <summary>
        /// Fetches the receipt for _receiptSelectedEvent. When that field is null, the dereference
        /// throws inside the try, so the catch hides the receipt and shows the error message with a
        /// retry button.
        /// </summary>
        private async Task LoadPrizeMoneyReceipt()
        {
            if (activityStatusGrid.IsBusy) { return; }
            activityStatusGrid.IsBusy = true;
            try {
                var pmReceiptResponse = await _prizeMoneyService.GetPrizeMoneyReceipt(_receiptSelectedEvent.EventYear, _receiptSelectedEvent.EventId, App.UserSession.PlayerId);

                if (pmReceiptResponse != null)
                {
                    // Only a null response hides the receipt; a response whose receipt or
                    // notification text is null still marks the event as selected.
                    ReceiptTabSection.PMReceipt = pmReceiptResponse?.PMReceipt;
                    ReceiptTabSection.ReceiptNotificationText = pmReceiptResponse?.ReceiptContent?.NotificationText;
                    ReceiptTabSection.IsReceiptEventSelected = true;
                }
                else
                {
                    ReceiptTabSection.IsReceiptEventSelected = false;
                }
            }
            catch (Exception ex)
            {
                ReceiptTabSection.IsReceiptEventSelected = false;
                _currentpage = 1;
                activityStatusGrid.CurrentState = PageState.Failed;
                activityStatusGrid.ShowMessage = true;
                activityStatusGrid.IsTryAgainButtonVisible = true;
                activityStatusGrid.Message = Localization.Resources.ErrorMsg;
                PZTelemetryService.TrackException(ex);
            }
            finally {
                activityStatusGrid.IsBusy = false;
            }
        }

        /// <summary>
        /// Builds the event picker items with Ids 1, 2, 3 and so on in list order. Each title has
        /// the form "Name - Year", which ReceiptTabSection_FilterSelectedTapped parses back to find
        /// the event.
        /// </summary>
        private void SetFilterControlSource()
        {
            var filterEventsItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>();
            int IdCount = 1;
            _tournamentEvents.ForEach((eventInfo) =>
            {
                filterEventsItems.Add(new QUATEZOCheckMenuItem { Id = IdCount, Title = $"{eventInfo.EventDisplayName} - {eventInfo.EventYear}" });
                IdCount++;
            });
            ReceiptTabSection.QuatezoReceiptFilterEventsItems = filterEventsItems;
            // The "select an event" item with Id 0 is set only when nothing is selected yet, so
            // rebuilding the list keeps the user's earlier pick.
            if (ReceiptTabSection.ReceiptFilterSelectedItem == null)
            {
                ReceiptTabSection.ReceiptFilterSelectedItem = new QUATEZOCheckMenuItem
                {
                    Id = 0,
                    Title = Localization.Resources.SelectAnEvent.ToUpper()
                };
            }
        }

        /// <summary>
        /// Retries the loader for the current menu slot. The tax slot has nothing to retry, and its
        /// message was already cleared above.
        /// </summary>
        private async void ActivityStatusGrid_RetryTapped(object sender, EventArgs e)
        {
            activityStatusGrid.IsTryAgainButtonVisible = activityStatusGrid.ShowMessage = false;
            switch (_navFilterControl.SelectedItem.Id)
            {
                case 1:
                    await GetTournamentsEvents();
                    // Reloading the events returns at once when they are cached. Then the receipt
                    // for an already picked event is fetched again, since that is usually the call
                    // that failed.
                    if (_receiptSelectedEvent != null) { await LoadPrizeMoneyReceipt(); }
                    break;
                case 3:
                    await LoadBankDetailData();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Copies the form into _bankDetails and posts it. Returns true only when validation passes
        /// and the service reports success. Returns false when busy, when validation fails, when
        /// the post fails or when anything throws; each of these except the busy case shows a
        /// message.
        /// </summary>
        protected async Task<bool> OnSave()
        {
            bool results = false;
            if (activityStatusGrid.IsBusy) { return results; }
            activityStatusGrid.IsBusy = true;
            activityStatusGrid.ShowMessage = false;
            try
            {
                if (BankDetailTabSection.ValidateAll())
                {
                    // The three country fields store null instead of the picker title when the
                    // title equals "SELECT A COUNTRY", ignoring case.
                    _bankDetails.FinancialInfo.TaxNationality = string.Compare(BankDetailTabSection.CountrySelectedItem.Value.Title, "SELECT A COUNTRY", true) != 0 ? BankDetailTabSection.CountrySelectedItem.Value.Title : null;
                    _bankDetails.FinancialInfo.TaxResidenceCountry = string.Compare(BankDetailTabSection.TaxResidenceAddress.Country.Value.Title, "SELECT A COUNTRY", true) != 0 ? BankDetailTabSection.TaxResidenceAddress.Country.Value.Title : null;
                    _bankDetails.FinancialInfo.PrizeMoneyMailingCountry = string.Compare(BankDetailTabSection.MailingAddress.Country.Value.Title, "SELECT A COUNTRY", true) != 0 ? BankDetailTabSection.MailingAddress.Country.Value.Title : null;
                    // The stored preferred account is the Id of the picked payment item: 1 for no
                    // selection, 2 for wire transfer, 3 for check to address.
                    _bankDetails.FinancialInfo.PreferredEurAccount = BankDetailTabSection.EURPaymentSelectedItem.Id;
                    _bankDetails.FinancialInfo.PreferredUsdAccount = BankDetailTabSection.USDPaymentSelectedItem.Id;
                    _bankDetails.FinancialInfo.SameAsMailingAddress = BankDetailTabSection.SameAsMailingAddress;

                    _bankDetails.FinancialInfo.PrizeMoneyMailingStreet = BankDetailTabSection.MailingAddress.Street1.Value;
                    _bankDetails.FinancialInfo.PrizeMoneyMailingStreet2 = BankDetailTabSection.MailingAddress.Street2.Value;
                    _bankDetails.FinancialInfo.PrizeMoneyMailingCity = BankDetailTabSection.MailingAddress.City.Value;
                    _bankDetails.FinancialInfo.PrizeMoneyMailingState = BankDetailTabSection.MailingAddress.State.Value;
                    _bankDetails.FinancialInfo.PrizeMoneyMailingZip = BankDetailTabSection.MailingAddress.ZipCode.Value;

                    _bankDetails.FinancialInfo.TaxResidenceStreet = BankDetailTabSection.TaxResidenceAddress.Street1.Value;
                    _bankDetails.FinancialInfo.TaxResidenceStreet2 = BankDetailTabSection.TaxResidenceAddress.Street2.Value;
                    _bankDetails.FinancialInfo.TaxResidenceCity = BankDetailTabSection.TaxResidenceAddress.City.Value;
                    _bankDetails.FinancialInfo.TaxResidenceState = BankDetailTabSection.TaxResidenceAddress.State.Value;
                    _bankDetails.FinancialInfo.TaxResidenceZip = BankDetailTabSection.TaxResidenceAddress.ZipCode.Value;

                    _bankDetails.FinancialInfo.UsdBankName = BankDetailTabSection.USDBank.Name.Value;
                    _bankDetails.FinancialInfo.UsdBankCityCountry = BankDetailTabSection.USDBank.CityAndCountry.Value;
                    _bankDetails.FinancialInfo.UsdBankAccountNumber = BankDetailTabSection.USDBank.AccountNumber.Value;
                    _bankDetails.FinancialInfo.UsdBankSwiftCode = BankDetailTabSection.USDBank.SwiftCode.Value;
                    _bankDetails.FinancialInfo.UsdBankNameOnAccount = BankDetailTabSection.USDBank.NameOnAccount.Value;
                    _bankDetails.FinancialInfo.UsdBankAdditionalInfo = BankDetailTabSection.USDBank.AdditionalInfo.Value;

                    _bankDetails.FinancialInfo.EurBankName = BankDetailTabSection.EURBank.Name.Value;
                    _bankDetails.FinancialInfo.EurBankCityCountry = BankDetailTabSection.EURBank.CityAndCountry.Value;
                    _bankDetails.FinancialInfo.EurBankAccountNumber = BankDetailTabSection.EURBank.AccountNumber.Value;
                    _bankDetails.FinancialInfo.EurBankSwiftCode = BankDetailTabSection.EURBank.SwiftCode.Value;
                    _bankDetails.FinancialInfo.EurBankNameOnAccount = BankDetailTabSection.EURBank.NameOnAccount.Value;
                    _bankDetails.FinancialInfo.EurBankAdditionalInfo = BankDetailTabSection.EURBank.AdditionalInfo.Value;

                    _bankDetails.FinancialInfo.PassportNumber = BankDetailTabSection.PassportNumberValue;
                    _bankDetails.FinancialInfo.PassportCity = BankDetailTabSection.PassportCityValue;
                    _bankDetails.FinancialInfo.TaxIdSsn = BankDetailTabSection.TaxIdSSnValue;
                    // Contact fields are written into ContactInfo next to FinancialInfo, so both
                    // sub-objects of _bankDetails must exist before a save.
                    _bankDetails.ContactInfo.EmailPersonalPrimary = BankDetailTabSection.PrimaryEmailValue;
                    _bankDetails.ContactInfo.Phone3 = BankDetailTabSection.MobileNumberValue;
                    _bankDetails.FinancialInfo.PassportIssuedDate = BankDetailTabSection.PassportIssuedDate;
                    _bankDetails.FinancialInfo.PassportExpirationDate = BankDetailTabSection.PassportExpirationDate;
                    _bankDetails.ContactInfo.Phone1 = BankDetailTabSection.HomeNumber;
                    _bankDetails.ContactInfo.Phone4 = BankDetailTabSection.FaxNumber;

                    if (await _prizeMoneyService.PostPrizeMoneyBankDetails(_bankDetails))
                    {
                        activityStatusGrid.CurrentState = PageState.Success;
                        activityStatusGrid.ShowMessage = true;
                        activityStatusGrid.Message = Localization.Resources.SaveSuccessfullyMsg;
                        // After a successful save the snapshot is refreshed, so Cancel now
                        // restores the saved values instead of the originally loaded ones.
                        _bankDetailsJson = JsonSerializer.Serialize(_bankDetails);
                        results = true;
                    }
                    else
                    {
                        activityStatusGrid.CurrentState = PageState.Failed;
                        activityStatusGrid.ShowMessage = true;
                        // The retry button stays hidden for save failures because Retry only
                        // reloads data. For bank details it would return early anyway, since the
                        // snapshot is set.
                        activityStatusGrid.IsTryAgainButtonVisible = false;
                        activityStatusGrid.Message = Localization.Resources.ErrorMsg;
                    }
                }
                else
                {
                    activityStatusGrid.CurrentState = PageState.Failed;
                    activityStatusGrid.ShowMessage = true;
                    activityStatusGrid.IsTryAgainButtonVisible = false;
                    activityStatusGrid.Message = Localization.Resources.ValidationFailedMsg;
                }
            }
            catch (Exception ex)
            {
                activityStatusGrid.CurrentState = PageState.Failed;
                activityStatusGrid.ShowMessage = true;
                activityStatusGrid.IsTryAgainButtonVisible = false;
                activityStatusGrid.Message = Localization.Resources.ErrorMsg;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                activityStatusGrid.IsBusy = false;
            }
            return results;
        }

        /// <summary>
        /// Fills the bank details form from _bankDetails. It is called after a load and after
        /// Cancel restores the snapshot. Picker sources are set first because the bank sections are
        /// enabled according to the picked payment items.
        /// </summary>
        protected void SetBankDetailsInfo()
        {
            SetCountrySource();
            SetPreferredPaymentUSDSource(_bankDetails?.FinancialInfo?.PreferredUsdAccount);
            SetPreferredPaymentEURSource(_bankDetails?.FinancialInfo?.PreferredEurAccount);

            // The USD bank fields are editable only when the USD payment choice has Id 2, wire
            // transfer.
            BankDetailTabSection.IsUSDBankEnabled = BankDetailTabSection?.USDPaymentSelectedItem != null && BankDetailTabSection.USDPaymentSelectedItem.Id == 2;

            if (_bankDetails != null)
            {
                if (_bankDetails?.ContactInfo != null)
                {
                    if (_bankDetails?.FinancialInfo != null)
                    {
                        // A missing passport date shows as the current time, and that value is
                        // written back on the next save.
                        BankDetailTabSection.PassportIssuedDate = _bankDetails.FinancialInfo.PassportIssuedDate ?? DateTime.Now;
                        BankDetailTabSection.PassportExpirationDate = _bankDetails.FinancialInfo.PassportExpirationDate ?? DateTime.Now;
                        BankDetailTabSection.HomeNumber = _bankDetails.ContactInfo.Phone1;
                        BankDetailTabSection.FaxNumber = _bankDetails.ContactInfo.Phone4;
                    }
                }
                // An empty nationality shows the "select" placeholder, which validation rejects.
                BankDetailTabSection.CountrySelectedItemValue = !string.IsNullOrEmpty(_bankDetails.FinancialInfo?.TaxNationality) ? new QUATEZOCheckMenuItem { Title = _bankDetails.FinancialInfo.TaxNationality, IsSelected = true } : _selectACountryItem;
                BankDetailTabSection.PassportNumberValue = _bankDetails.FinancialInfo?.PassportNumber;
                BankDetailTabSection.PassportCityValue = _bankDetails.FinancialInfo?.PassportCity;
                BankDetailTabSection.TaxIdSSnValue = _bankDetails.FinancialInfo?.TaxIdSsn;
                BankDetailTabSection.PrimaryEmailValue = _bankDetails.ContactInfo?.EmailPersonalPrimary;
                BankDetailTabSection.MobileNumberValue = _bankDetails.ContactInfo?.Phone3;
                BankDetailTabSection.SameAsMailingAddress = _bankDetails.FinancialInfo?.SameAsMailingAddress ?? false;
                BankDetailTabSection.SameAsTaxResidenceAddress = _bankDetails.FinancialInfo?.SameAsMailingAddress ?? false;

                // Nested initializers such as Name = { Value = ... } set Value on the objects that
                // the BankInfo constructor already created; they do not replace those objects. A
                // new BankInfo is assigned so that the section receives a fresh instance.
                BankDetailTabSection.USDBank = new BankInfo
                {
                    Name = { Value = _bankDetails.FinancialInfo?.UsdBankName },
                    CityAndCountry = { Value = _bankDetails.FinancialInfo?.UsdBankCityCountry },
                    AccountNumber = { Value = _bankDetails.FinancialInfo?.UsdBankAccountNumber },
                    SwiftCode = { Value = _bankDetails.FinancialInfo?.UsdBankSwiftCode },
                    SwiftCodeLabel = { Value = _bankDetails.FinancialInfo?.UsdBankSwiftCodeLabelText },
                    NameOnAccount = { Value = _bankDetails.FinancialInfo?.UsdBankNameOnAccount },
                    AdditionalInfo = { Value = _bankDetails.FinancialInfo?.UsdBankAdditionalInfo }
                };

                // As with USD, the EUR bank fields are editable only for payment Id 2.
                BankDetailTabSection.IsEURBankEnabled = BankDetailTabSection?.EURPaymentSelectedItem != null && BankDetailTabSection.EURPaymentSelectedItem.Id == 2;

                BankDetailTabSection.EURBank = new BankInfo
                {
                    Name = { Value = _bankDetails.FinancialInfo?.EurBankName },
                    CityAndCountry = { Value = _bankDetails.FinancialInfo?.EurBankCityCountry },
                    AccountNumber = { Value = _bankDetails.FinancialInfo?.EurBankAccountNumber },
                    SwiftCode = { Value = _bankDetails.FinancialInfo?.EurBankSwiftCode },
                    SwiftCodeLabel = { Value = _bankDetails.FinancialInfo?.EurBankSwiftCodeLabelText },
                    NameOnAccount = { Value = _bankDetails.FinancialInfo?.EurBankNameOnAccount },
                    AdditionalInfo = { Value = _bankDetails.FinancialInfo?.EurBankAdditionalInfo }
                };
            }
        }

        /// <summary>
        /// One country list instance is shared by the nationality picker and both address pickers.
        /// </summary>
        private void SetCountrySource()
        {
            var contrySource = QUATEZOMenuGenerator.GetCountrySource();
            BankDetailTabSection.CountryFilterItems = contrySource;
            BankDetailTabSection.MailingAddressCountryItems = contrySource;
            BankDetailTabSection.TaxAdressCountryItems = contrySource;
        }

        /// <summary>
        /// Rebuilds the three USD payment choices. A selection is made only when none exists yet: a
        /// stored Id above 0 picks the item with that Id, while null or 0 picks the first item, "no
        /// selection". For example, a stored 3 selects the check-to-address item.
        /// </summary>
        private void SetPreferredPaymentUSDSource(int? selectedSource)
        {
            BankDetailTabSection.USDPaymentItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>{
                new QUATEZOCheckMenuItem { Id = 1, Title = Localization.Resources.NoSelectionText },
                new QUATEZOCheckMenuItem { Id = 2, Title = Localization.Resources.USDWireTransferText },
                new QUATEZOCheckMenuItem { Id = 3, Title = Localization.Resources.USDCheckToAddressText }
            };

            if (BankDetailTabSection.USDPaymentSelectedItem == null)
            {
                BankDetailTabSection.USDPaymentSelectedItem = selectedSource.HasValue && selectedSource.Value > 0 ? BankDetailTabSection.USDPaymentItems.FirstOrDefault(k => k.Id == selectedSource) : BankDetailTabSection.USDPaymentItems.FirstOrDefault();
                BankDetailTabSection.USDPaymentSelectedItem.IsSelected = true;
            }
        }

        /// <summary>
        /// Same as the USD version, for the EUR payment choices.
        /// </summary>
        private void SetPreferredPaymentEURSource(int? selectedSource)
        {
            BankDetailTabSection.EURPaymentItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>{
                new QUATEZOCheckMenuItem { Id = 1, Title = Localization.Resources.NoSelectionText },
                new QUATEZOCheckMenuItem { Id = 2, Title = Localization.Resources.EURWireTransferText },
                new QUATEZOCheckMenuItem { Id = 3, Title = Localization.Resources.EURCheckToAddressText }
            };

            if (BankDetailTabSection.EURPaymentSelectedItem == null)
            {
                BankDetailTabSection.EURPaymentSelectedItem = selectedSource.HasValue && selectedSource.Value > 0 ? BankDetailTabSection.EURPaymentItems.FirstOrDefault(k => k.Id == selectedSource) : BankDetailTabSection.EURPaymentItems.FirstOrDefault();
                BankDetailTabSection.EURPaymentSelectedItem.IsSelected = true;
            }
        }

        /// <summary>
        /// Maps the picked title back to an event by splitting "Name - Year" at the last '-', so a
        /// display name that itself contains '-' stays whole. A title without '-', such as the
        /// placeholder, throws.
        /// </summary>
        private async void ReceiptTabSection_FilterSelectedTapped(object sender, EventArgs obj)
        {
            // The receipt is hidden before the lookup, so an earlier event's receipt does not stay
            // visible while the new one loads or if it fails.
            ReceiptTabSection.IsReceiptEventSelected = false;
            QUATEZOCheckMenuItem item = (obj as FilterItemArgs).QUATEZOCheckMenuItem;
            var separatorIndex = item.Title.LastIndexOf('-');
            // For "Open - Final - 2022", the split is at the last '-'. The name part "Open - Final
            // " is trimmed at its end and the year part " 2022" is trimmed on both sides, then
            // both are compared without regard to case.
            var eventDisplayName = new[] { item.Title.Substring(0, separatorIndex), item.Title.Substring(separatorIndex + 1) };
            TournamentEventPM selectedItem = _tournamentEvents.FirstOrDefault(evt => string.Compare(evt.EventDisplayName, eventDisplayName[0].TrimEnd(), true) == 0 &&
                   string.Compare(evt.EventYear.ToString(), eventDisplayName[1].Trim(), true) == 0);
            // If no event matches, the field becomes null and LoadPrizeMoneyReceipt reports the
            // error.
            _receiptSelectedEvent = selectedItem;
            await LoadPrizeMoneyReceipt();
        }

        private async void TaxTabSection_PZWebsiteTapped(object sender, EventArgs e)
        {
            // Opens the external player portal in the browser through the base page helper.
            string website = "https://www.playerportal.example/";
            await LaunchExternalSite(website);
        }

        private void BankDetailTabSection_FilterSelectedTapped(object sender, EventArgs e)
        {
        }

        private async void BankDetailTabSection_ContactQuatezoSelectedTapped(object sender, EventArgs e)
        {
            await LaunchExternalSite("https://www.playerportal.example/contact/player-relations");
        }

        /// <summary>
        /// The save result is not used here; OnSave reports success or failure through the status
        /// grid itself.
        /// </summary>
        private async void BankDetailTabSection_SaveSelectedTapped(object sender, EventArgs e)
        {
            await OnSave();
        }

        /// <summary>
        /// Cancel discards edits. Deserializing the snapshot gives a new PMBankDetails, so changes
        /// made to the old object are dropped before the form is refilled.
        /// </summary>
        private async void BankDetailTabSection_CancelSelectedTapped(object sender, EventArgs e)
        {
            activityStatusGrid.ShowMessage = false;

            if (!string.IsNullOrEmpty(_bankDetailsJson))
            {
                _bankDetails = JsonSerializer.Deserialize<PMBankDetails>(_bankDetailsJson);
                SetBankDetailsInfo();
            }
            else
            {
                // With no snapshot, nothing was loaded yet, so the details are fetched instead.
                // The fetch is skipped while another call holds IsBusy.
                await LoadBankDetailData();
            }
        }

        /// <summary>
        /// Refills the mailing address whenever its "same as" flag changes. When the flag is
        /// checked, the fields come from the contact address in ContactInfo; when it is unchecked,
        /// they come from the stored prize money mailing fields. A new AddressInfo replaces the old
        /// one each time, and an empty country shows the shared select item.
        /// </summary>
        private void BankDetailTabSection_OnMailingAddressInfoChanged(object sender, EventArgs e)
        {
            if (BankDetailTabSection.SameAsMailingAddress)
            {
                BankDetailTabSection.MailingAddress = new AddressInfo();
                BankDetailTabSection.MailingAddress.Street1.Value = _bankDetails.ContactInfo.Street1;
                BankDetailTabSection.MailingAddress.Street2.Value = _bankDetails.ContactInfo.Street2;
                BankDetailTabSection.MailingAddress.City.Value = _bankDetails.ContactInfo.City;
                BankDetailTabSection.MailingAddress.State.Value = _bankDetails.ContactInfo.StateProvince;
                BankDetailTabSection.MailingAddress.ZipCode.Value = _bankDetails.ContactInfo.ZipCode;
                BankDetailTabSection.MailingAddress.Country.Value = !string.IsNullOrEmpty(_bankDetails.ContactInfo.Country) ? new QUATEZOCheckMenuItem { Title = _bankDetails.ContactInfo.Country } : _selectACountryItem;
            }
            else
            {
                BankDetailTabSection.MailingAddress = new AddressInfo();
                BankDetailTabSection.MailingAddress.Street1.Value = _bankDetails.FinancialInfo.PrizeMoneyMailingStreet;
                BankDetailTabSection.MailingAddress.Street2.Value = _bankDetails.FinancialInfo.PrizeMoneyMailingStreet2;
                BankDetailTabSection.MailingAddress.City.Value = _bankDetails.FinancialInfo.PrizeMoneyMailingCity;
                BankDetailTabSection.MailingAddress.State.Value = _bankDetails.FinancialInfo.PrizeMoneyMailingState;
                BankDetailTabSection.MailingAddress.ZipCode.Value = _bankDetails.FinancialInfo.PrizeMoneyMailingZip;
                BankDetailTabSection.MailingAddress.Country.Value = !string.IsNullOrEmpty(_bankDetails.FinancialInfo.PrizeMoneyMailingCountry) ? new QUATEZOCheckMenuItem { Title = _bankDetails.FinancialInfo.PrizeMoneyMailingCountry } : _selectACountryItem;
            }
        }

        /// <summary>
        /// Works like the mailing address handler, but for the tax residence address: when the flag
        /// is checked, the fields come from ContactInfo; when it is unchecked, they come from the
        /// stored tax residence fields.
        /// </summary>
        private void BankDetailTabSection_OnTaxResidenceAddressInfoChanged(object sender, EventArgs e)
        {
            if (BankDetailTabSection.SameAsTaxResidenceAddress)
            {
                BankDetailTabSection.TaxResidenceAddress = new AddressInfo();
                BankDetailTabSection.TaxResidenceAddress.Street1.Value = _bankDetails.ContactInfo.Street1;
                BankDetailTabSection.TaxResidenceAddress.Street2.Value = _bankDetails.ContactInfo.Street2;
                BankDetailTabSection.TaxResidenceAddress.City.Value = _bankDetails.ContactInfo.City;
                BankDetailTabSection.TaxResidenceAddress.State.Value = _bankDetails.ContactInfo.StateProvince;
                BankDetailTabSection.TaxResidenceAddress.ZipCode.Value = _bankDetails.ContactInfo.ZipCode;
                BankDetailTabSection.TaxResidenceAddress.Country.Value = !string.IsNullOrEmpty(_bankDetails.ContactInfo.Country) ? new QUATEZOCheckMenuItem { Title = _bankDetails.ContactInfo.Country } : _selectACountryItem;
            }
            else
            {
                BankDetailTabSection.TaxResidenceAddress = new AddressInfo();
                BankDetailTabSection.TaxResidenceAddress.Street1.Value = _bankDetails.FinancialInfo.TaxResidenceStreet;
                BankDetailTabSection.TaxResidenceAddress.Street2.Value = _bankDetails.FinancialInfo.TaxResidenceStreet2;
                BankDetailTabSection.TaxResidenceAddress.City.Value = _bankDetails.FinancialInfo.TaxResidenceCity;
                BankDetailTabSection.TaxResidenceAddress.State.Value = _bankDetails.FinancialInfo.TaxResidenceState;
                BankDetailTabSection.TaxResidenceAddress.ZipCode.Value = _bankDetails.FinancialInfo.TaxResidenceZip;
                BankDetailTabSection.TaxResidenceAddress.Country.Value = !string.IsNullOrEmpty(_bankDetails.FinancialInfo.TaxResidenceCountry) ? new QUATEZOCheckMenuItem { Title = _bankDetails.FinancialInfo.TaxResidenceCountry } : _selectACountryItem;
            }
        }
    }


}
