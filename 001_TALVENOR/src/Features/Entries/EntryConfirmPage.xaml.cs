/*
 * Shows a confirmation screen for entries picked on an earlier page and posts them to the entry
 * service when the user confirms. The constructor keeps the navigation parameters. OnAppearing
 * reads the deadline, tab slot and entered events from them, marks protected-rank entries with a "
 * (PR)" suffix and splits the list into two bound stacks by IsQUATEZOEvent. Confirm_Clicked takes
 * one of two paths by tab slot: the cup path posts the cup object, while the other path checks the
 * deadline rule, posts singles or doubles, copies the returned confirmation fields onto the shared
 * EntryDetail objects and opens the receipt page. A failure shows a retry message whose handler
 * reruns the confirm path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Entries.Models;
using TALVENOR.Features.Entries.Templates;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Login;
using TALVENOR.Features.Validations;
using TALVENOR.Framework;
using TALVENOR.Framework.Navigation;
using TALVENOR.Framework.Validations;
using TALVENOR.Utils;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Entries
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryConfirmPage : ContentBasePage
    {
        /// <summary>
        /// Read in OnAppearing under the keys EntryDeadlineDate, EntriesTab, EnteredEvents and
        /// TotalEnteredEvents.
        /// </summary>
        private NavigationParameters _entryDoublesEventDataParam;
        private IEntryService _entryService { get; set; }
        private IAuthenticationService _authService { get; set; }
        /// <summary>
        /// Kept so the receipt page gets the same deadline that this page showed.
        /// </summary>
        private DateTime _entryDeadlineDate { get; set; }
        /// <summary>
        /// An EntryEventSlot value stored as an int. It picks the visible sections, the confirm
        /// text, which post is made and whether OnBackPress strips suffixes.
        /// </summary>
        private int _tabTypeSlot { get; set; }
        /// <summary>
        /// The full singles or doubles selection. It is what gets validated, posted and handed to
        /// the receipt, and both filtered lists below share its items.
        /// </summary>
        private List<EntryDetail> _quatezoUserEnteredDetails { get; set; }
        /// <summary>
        /// Set only on the cup tab, then posted as it is and handed to the receipt.
        /// </summary>
        private EntryQUATEZOCup _quatezoCupEnteredDetails { get; set; }
        private List<EntryDetail> _quatezoCHUserEnteredDetails { get; set; }
        private List<EntryDetail> _quatezoTOURUserEnteredDetails { get; set; }

        public EntryConfirmPage(NavigationParameters entryDoublesEventDataParam)
        {
            InitializeComponent();
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior()
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => await OnBackPress())
            });

            _entryService = ServiceLocator.Instance.Resolve<IEntryService>();
            _authService = ServiceLocator.Instance.Resolve<IAuthenticationService>();
            _entryDoublesEventDataParam = entryDoublesEventDataParam;

            // All sections start hidden, and OnAppearing shows only those that the tab and the
            // data call for.
            lblEnteredTournamentsMsg.IsVisible = false;
            QuatezoCupEntry.IsVisible = false;
            lblQUATEZOQualifying.IsVisible = stackQuatezoChEnteredDetails.IsVisible = false;
            lblTourHeaing.IsVisible = false;
            stackEnteredDetails.IsVisible = false;
        }

        public override Task OnBackPress()
        {
            // The cup tab never fills _quatezoUserEnteredDetails, so only the singles and doubles
            // tabs have " (PR)" suffixes to undo before going back.
            if (_tabTypeSlot != (int)EntryEventSlot.QUATEZOCupEvents)
            {
                // The null-conditional covers a back press before OnAppearing has loaded the list.
                _quatezoUserEnteredDetails?.ForEach(objEntry =>
                {
                    if (objEntry.EventDisplayName.EndsWith(" (PR)"))
                    {
                        // Cuts at the last occurrence, which is the suffix because EndsWith
                        // matched: "Open (PR)" becomes "Open".
                        objEntry.EventDisplayName = objEntry.EventDisplayName.Substring(0, objEntry.EventDisplayName.LastIndexOf(" (PR)"));
                    }
                });
            }
            return base.OnBackPress();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            if (_entryDoublesEventDataParam != null)
            {
                // Counts entries that use a protected rank. Any nonzero count selects the PR
                // variant of the detail message at the end of this method.
                int prRankingPresent = 0;
                _entryDeadlineDate = _entryDoublesEventDataParam.TryGetValue<DateTime>("EntryDeadlineDate");
                // Formatted once as day, short month name and four-digit year, then reused in the
                // entered-tournaments message.
                string entryDeadlineDate = _entryDeadlineDate.ToString("dd MMM yyyy");
                lblDeadlineDateMessage.Text = entryDeadlineDate;
                _tabTypeSlot = _entryDoublesEventDataParam.TryGetValue<int>("EntriesTab");
                if (_tabTypeSlot == (int)EntryEventSlot.QUATEZOCupEvents)
                {
                    lblConfirmMessage.Text = Localization.Resources.UNITEDCUPConfirmText;
                    // The chained assignment binds the cup control and also keeps the object for
                    // Confirm_Clicked to post.
                    QuatezoCupEntry.DataSource = _quatezoCupEnteredDetails = _entryDoublesEventDataParam.TryGetValue<EntryQUATEZOCup>("EnteredEvents");
                    lblEnteredTournamentsMsg.IsVisible = false;
                    QuatezoCupEntry.IsVisible = true;
                }
                else
                {
                    lblEnteredTournamentsMsg.IsVisible = true;
                    QuatezoCupEntry.IsVisible = false;
                    _quatezoUserEnteredDetails = _entryDoublesEventDataParam.TryGetValue<List<EntryDetail>>("EnteredEvents");
                    _quatezoUserEnteredDetails.ForEach(objEntry =>
                    {
                        if (objEntry.UseProtectedRank)
                        {
                            // The suffix is written into the shared EntryDetail objects, so the
                            // posted list and the receipt carry the changed name too.
                            objEntry.EventDisplayName = $"{objEntry.EventDisplayName} (PR)";
                            prRankingPresent++;
                        }
                    });
                    // Both lists hold the same EntryDetail instances as
                    // _quatezoUserEnteredDetails, so the PR suffix and later confirmation fields
                    // show in either stack.
                    _quatezoCHUserEnteredDetails = _quatezoUserEnteredDetails.Where(k => !k.IsQUATEZOEvent).ToList();
                    // Each stack and its heading stay hidden when its filtered list is empty.
                    if (_quatezoCHUserEnteredDetails.Count > 0)
                    {
                        lblQUATEZOQualifying.IsVisible = stackQuatezoChEnteredDetails.IsVisible = true;
                        BindableLayout.SetItemsSource(stackQuatezoChEnteredDetails, _quatezoCHUserEnteredDetails);
                    }

                    // The complement of the filter above, so every entry lands in exactly one of
                    // the two stacks.
                    _quatezoTOURUserEnteredDetails = _quatezoUserEnteredDetails.Where(k => k.IsQUATEZOEvent).ToList();
                    if (_quatezoTOURUserEnteredDetails.Count > 0)
                    {
                        BindableLayout.SetItemsSource(stackEnteredDetails, _quatezoTOURUserEnteredDetails);
                        lblTourHeaing.IsVisible = true;
                        stackEnteredDetails.IsVisible = true;
                    }

                    var allEventCount = _entryDoublesEventDataParam.TryGetValue<int>("TotalEnteredEvents");
                    // The placeholders are filled with the number of entries on this page, the
                    // TotalEnteredEvents count and the formatted deadline, for example 3 and 7 for
                    // three of seven events.
                    lblEnteredTournamentsMsg.Text = string.Format(Localization.Resources.EnteredTournamentsMsg, _quatezoUserEnteredDetails.Count, allEventCount, entryDeadlineDate);
                    // A slot with no matching case leaves the confirm text as it was.
                    switch (_tabTypeSlot)
                    {
                        case (int)EntryEventSlot.GrandStandEvents: lblConfirmMessage.Text = Localization.Resources.SinglesConfirmText; break;
                        case (int)EntryEventSlot.Doubles: lblConfirmMessage.Text = Localization.Resources.DoublesConfirmText; break;
                        case (int)EntryEventSlot.DoublesOnsite: lblConfirmMessage.Text = Localization.Resources.DoublesOnsiteConfirmText; break;
                    }
                }
                // On the cup tab the counter is never incremented, so the without-PR text is
                // always used there.
                lblConfirmDetailedMsg.Text = prRankingPresent != 0 ? Localization.Resources.EntryMsgWithPR : Localization.Resources.EntryMsgWithoutPR;
            }
            // The page-load telemetry is sent even when no parameters were passed.
            PZTelemetryService.SetName("EntriesConfirmation", "EntriesConfirmation");
            await PZTelemetryService.SendAuditInfo("EntriesConfirmation", ActionType.PageLoad, LogType.Message);
        }

        private async void Cancel_Clicked(object sender, EventArgs e)
        {
            await OnBackPress();
        }

        private async void Confirm_Clicked(object sender, EventArgs e)
        {
            // The busy state is set before any work. The finally block clears it on every path,
            // including the early return after a failed validation.
            activityStatusGrid.IsBusy = true;
            try
            {
                if (_tabTypeSlot == (int)EntryEventSlot.QUATEZOCupEvents)
                {
                    // The cup path skips ValidateEntryConfirmation and posts straight away.
                    var entryResponse = await _entryService.PostATPCUPEntrySelected(_authService.UserName, _quatezoCupEnteredDetails);
                    // A null response or null Data ends the cup path with no alert and no
                    // navigation.
                    if (entryResponse?.Data != null)
                    {
                        var entryConfirm = entryResponse.Data;
                        if (entryConfirm.WasSaveSuccessful)
                        {
                            var entryReceiptParam = new NavigationParameters
                            {
                                {"EnteredEvents", _quatezoCupEnteredDetails },
                                {"EntriesTab", _tabTypeSlot },
                                {"EnteredDate", entryConfirm.EntryDate },
                                {"EntryDeadlineDate", _entryDeadlineDate}
                            };
                            await NavigateToAsync(new EntryReceiptPage(entryReceiptParam));
                        }
                        else
                        {
                            ShowAlert();
                        }
                    }
                }
                else
                {
                    if (!ValidateEntryConfirmation())
                    {
                        return;
                    }

                    // GrandStandEvents posts as singles. Every other non-cup slot, including
                    // Doubles and DoublesOnsite, posts as doubles.
                    var entryResponse = _tabTypeSlot == (int)EntryEventSlot.GrandStandEvents ? await _entryService.PostSinglesEntriesSelected(_authService.UserName, _quatezoUserEnteredDetails)
                                                    : await _entryService.PostDoublesEntriesSelected(_authService.UserName, _quatezoUserEnteredDetails);

                    // Validation runs before the post, so nothing is sent when the deadline rule
                    // fails. In that case the rule's message is shown and no receipt opens.
                    if (entryResponse != null)
                    {
                        // Partial success is enough: one saved entry opens the receipt, and
                        // entries that failed keep their earlier field values.
                        var successfullyDoublesEntryResponse = entryResponse.Data.FindAll(objEntry => objEntry.WasSaveSuccessful);
                        if (successfullyDoublesEntryResponse.Count > 0)
                        {
                            foreach (var entryConfirm in successfullyDoublesEntryResponse)
                            {
                                // Matched by EventId. A response item with no matching entry is
                                // skipped, and with duplicate EventIds only the first match is
                                // updated.
                                var selectedEventDetails = _quatezoUserEnteredDetails.Find(entry => entry.EventId == entryConfirm.EventId);
                                if (selectedEventDetails != null)
                                {
                                    selectedEventDetails.Choice = entryConfirm.Choice;
                                    selectedEventDetails.Within = entryConfirm.Within;
                                    selectedEventDetails.EntryDate = entryConfirm.EntryDate;
                                    selectedEventDetails.WasSaveSuccessful = entryConfirm.WasSaveSuccessful;
                                    // Nullable flags from the response become false when they are
                                    // null.
                                    selectedEventDetails.IsDoublesOnSiteEntry = entryConfirm.IsDoublesOnSiteEntry.GetValueOrDefault();
                                    selectedEventDetails.EnterDoublesOnSiteMainDrawOnly = entryConfirm.EnterDoublesOnSiteMainDrawOnly.GetValueOrDefault();
                                }
                            }

                            // Unlike the cup path, the receipt date here is the device's current
                            // time, not a date from the response.
                            var entryReceiptParam = new NavigationParameters
                            {
                                {"EnteredEvents", _quatezoUserEnteredDetails },
                                {"EntriesTab", _tabTypeSlot },
                                {"EnteredDate", DateTime.Now },
                                {"EntryDeadlineDate", _entryDeadlineDate },
                            };
                            await NavigateToAsync(new EntryReceiptPage(entryReceiptParam));
                        }
                        else
                        {
                            ShowAlert();
                        }
                    }
                }
            }
            catch (Exception exp) 
            {
                // Any exception, whether from validation, the services or navigation, becomes the
                // generic message with a Try Again button.
                activityStatusGrid.ShowMessage = true;
                activityStatusGrid.IsTryAgainButtonVisible = true;
                activityStatusGrid.Message = Localization.Resources.ExceptionHandlingtext;
                PZTelemetryService.TrackException(exp);
            }
            finally
            {
                activityStatusGrid.IsBusy = false;
            }
        }
        private async void ShowAlert()
        {
            // A tap on the background closes the popup.
            var templatePage = new EntryAlertTemplate()
            {
                CloseWhenBackgroundIsClicked = true,
                BackgroundInputTransparent = true
            };

            await PopupNavigation.Instance.PushAsync(templatePage);
        }
        private bool ValidateEntryConfirmation()
        {
            // Wraps the entry list so that the EntryDeadlineMetRule can judge it as one value.
            var entryResponseValidation = new ValidatableObject<List<EntryDetail>>
            {
                Value = _quatezoUserEnteredDetails
            };
            entryResponseValidation.Validations.Add(new EntryDeadlineMetRule());

            bool isValid = entryResponseValidation.Validate();
            // Falls back to an empty string when there is no error, which clears a message left
            // from an earlier attempt.
            activityStatusGrid.Message = entryResponseValidation.ErrorMessage ?? string.Empty;
            // The message is shown only when validation fails.
            activityStatusGrid.ShowMessage = !isValid;

            return isValid;
        }
        private void activityStatusGrid_RetryTapped(object sender, EventArgs e)
        {
            // Hides the error, then reruns the whole confirm flow. The null sender and arguments
            // are fine because Confirm_Clicked never reads them.
            activityStatusGrid.ShowMessage = false;
            Confirm_Clicked(null, null);
        }
    }
}
