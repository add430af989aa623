/*
 * Shows the receipt after a player submits tournament entries, reading everything from the
 * navigation parameters passed to the constructor. When the page appears, it fills in the
 * deadline, the player name and two timestamps, then branches on the entries tab slot. The cup
 * slot binds a single cup entry. Other slots split the successfully saved entries into two groups
 * and show a popup if any entry failed to save. The slot stored at that point also decides where
 * the Done button navigates.
 */
using TALVENOR.Features.Entries.Models;
using TALVENOR.Features.Entries.Templates;
using TALVENOR.Features.Localization;
using TALVENOR.Framework;
using TALVENOR.Framework.Navigation;
using TALVENOR.Templates.NavBars;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Entries
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryReceiptPage : ContentBasePage
    {
        #region Fields
        /// <summary>
        /// The keys read from this are "EntriesTab", "EntryDeadlineDate", "EnteredDate" and
        /// "EnteredEvents". When it is null, OnAppearing fills in nothing but still sends
        /// telemetry.
        /// </summary>
        private readonly NavigationParameters _keyValuePairs;
        /// <summary>
        /// Holds an EntryEventSlot value as an int. It is set in OnAppearing and read again by
        /// Done_Clicked, so Done sees 0 if the page never appeared with parameters.
        /// </summary>
        private int _tabTypeSlot { get; set; }
        private string _emailText { get; set; }
        private List<EntryDetail> _quatezoUserEntryDetails { get; set; }
        private List<EntryDetail> _quatezoCHUserEnteredDetails { get; set; }
        private List<EntryDetail> _quatezoTOURUserEnteredDetails { get; set; }
        private DateTime _pvbDateTime { get; set; }
        #endregion

        #region Constructors
        public EntryReceiptPage(NavigationParameters keyValuePairs)
        {
            InitializeComponent();
            Xamarin.Forms.Shell.SetNavBarIsVisible(this, false);
            _keyValuePairs = keyValuePairs;
            // Every optional section starts hidden, and OnAppearing turns on only those that have
            // content.
            QUATEZOCupEntry.IsVisible = false;
            lblIsChallengerHeadingVisible.IsVisible = stackATPCHUserEnteredDetails.IsVisible = false;
            lblQUATEZOTournamnets.IsVisible = false;
        }
        #endregion

        #region Protected Methods and Events
        /// <summary>
        /// Sets the title shown in the BasicTitleNavBarTemplate supplied by the page's control
        /// template.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            (GetTemplateChild("BasicTitleNavBarTemplateName") as BasicTitleNavBarTemplate).HeaderTitle = Localization.Resources.EntryReceiptTitleText;
        }
        /// <summary>
        /// Runs on every appearance, so the bindings are set again from the same parameters each
        /// time. Sections made visible stay visible.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // An exception partway through is tracked and swallowed, which leaves any labels set
            // so far in place. The page-load telemetry below still runs.
            try
            {
                if (_keyValuePairs != null)
                {
                    _tabTypeSlot = _keyValuePairs.TryGetValue<int>("EntriesTab");

                    lblEntryDeadlineDate.Text = string.Format("{0:dd MMM yyyy}", _keyValuePairs.TryGetValue<DateTime>("EntryDeadlineDate"));
                    lblPlayerName.Text = App.UserSession.FirstName + " " + App.UserSession.LastName;

                    _pvbDateTime = _keyValuePairs.TryGetValue<DateTime>("EnteredDate");
                    // Uses a 12-hour clock with AM/PM. For example, an entry at 21:30:00 shows as
                    // 9:30:00 PM.
                    lblPVBDateTime.Text = string.Format("{0:dd MMM yyyy h:mm:ss tt}", _pvbDateTime);
                    // The second timestamp is the entered time shifted by six hours. For example,
                    // 9:30:00 PM shows here as 3:30:00 AM on the following day.
                    lblMonteCarloDateTime.Text = string.Format("{0:dd MMM yyyy h:mm:ss tt}", _pvbDateTime.AddHours(6)); 

                    // The cup slot takes a single EntryQUATEZOCup under "EnteredEvents" instead of
                    // a list of EntryDetail, so it must not reach the list handling below.
                    if (_tabTypeSlot == (int)EntryEventSlot.QUATEZOCupEvents)
                    {
                        QUATEZOCupEntry.DataSource = _keyValuePairs.TryGetValue<EntryQUATEZOCup>("EnteredEvents");
                        lblSubmittedText.Text = Localization.Resources.UNITEDCUPEntrySubmittedText;
                        _emailText = Localization.Resources.SingleEmailSentText;
                        QUATEZOCupEntry.IsVisible = true;
                    }
                    else
                    {
                        var enteredEvents = _keyValuePairs.TryGetValue<List<EntryDetail>>("EnteredEvents");
                        // Entries whose save failed are dropped here, so they appear in neither
                        // group below. They are counted only by the popup check.
                        _quatezoUserEntryDetails = enteredEvents.Where(k => k.WasSaveSuccessful).ToList();

                        // Entries with IsQUATEZOEvent false go under the qualifying and challenger
                        // heading, which stays hidden, as set in the constructor, when this group
                        // is empty.
                        _quatezoCHUserEnteredDetails = _quatezoUserEntryDetails.Where(k => k.IsQUATEZOEvent == false).ToList();
                        if (_quatezoCHUserEnteredDetails.Count > 0)
                        {
                            lblIsChallengerHeadingVisible.IsVisible = stackATPCHUserEnteredDetails.IsVisible =  true;
                            BindableLayout.SetItemsSource(stackATPCHUserEnteredDetails, _quatezoCHUserEnteredDetails);
                        }

                        // Entries with IsQUATEZOEvent true go under the tournaments heading; the
                        // stack itself is not hidden, so an empty group shows only as a missing
                        // heading.
                        _quatezoTOURUserEnteredDetails = _quatezoUserEntryDetails.Where(k => k.IsQUATEZOEvent == true).ToList();
                        if (_quatezoTOURUserEnteredDetails.Count > 0)
                        {
                            lblQUATEZOTournamnets.IsVisible = true;
                            BindableLayout.SetItemsSource(stackATPTOURUserEnteredDetails, _quatezoTOURUserEnteredDetails);
                        }

                        // A mismatch means at least one entry failed to save. For example, 3
                        // entered with 2 saved gives 3 != 2, and the alert popup is shown. Because
                        // of the await, the slot texts below are set only after the push
                        // completes.
                        if (enteredEvents.Count != _quatezoUserEntryDetails.Count)
                        {
                            EntryAlertTemplate entryAlertTemplate = new EntryAlertTemplate()
                            {
                                CloseWhenBackgroundIsClicked = true,
                                BackgroundInputTransparent = true,
                            };
                            // The popup can be dismissed by tapping its background.
                            await PopupNavigation.Instance.PushAsync(entryAlertTemplate, true);
                        }

                        // Other slots leave the submitted text and email text unset.
                        switch (_tabTypeSlot)
                        {
                            case (int)EntryEventSlot.GrandStandEvents:
                                lblSubmittedText.Text = Localization.Resources.SinglesEntrySubmittedText;
                                _emailText = Localization.Resources.SingleEmailSentText;
                                break;
                            case (int)EntryEventSlot.Doubles:
                                lblSubmittedText.Text = Localization.Resources.DoublesEntrySubmittedText;
                                _emailText = Localization.Resources.DoublesEmailSentText;
                                break;
                            case (int)EntryEventSlot.DoublesOnsite:
                                lblSubmittedText.Text = Localization.Resources.DoublesOnsiteEntrySubmittedText;
                                _emailText = Localization.Resources.DoublesEmailSentText;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PZTelemetryService.TrackException(ex);
            }

            PZTelemetryService.SetName("EntriesReceipt", "EntriesReceipt");
            await PZTelemetryService.SendAuditInfo("EntriesReceipt", Features.Audit.ActionType.PageLoad, Features.Audit.LogType.Message);
        }
        #endregion

        #region Private Methods and Events
        /// <summary>
        /// Runs as async void, so any navigation exception is not caught here.
        /// </summary>
        private async void Done_Clicked(object sender, EventArgs e)
        {
            // The cup slot returns to the root and then opens the entries page on the "UnitedCup"
            // tab; the other slots only return to the root.
            if (_tabTypeSlot == (int)EntryEventSlot.QUATEZOCupEvents)
            {
                // Pops without animation and then pushes EntriesPage, so the user lands on the
                // entries page opened on the "UnitedCup" tab rather than on the root.
                await Navigation.PopToRootAsync(false);
                await NavigateToAsync(new EntriesPage("UnitedCup", 0));
            }
            else
            {
                // Uses the default animation and opens no further page.
                await Navigation.PopToRootAsync();
            }
        }

        #endregion
    }
}
