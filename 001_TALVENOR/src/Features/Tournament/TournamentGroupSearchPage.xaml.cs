/*
 * Filters a list of tournament groups by the text typed into a search bar and shows the matching
 * tournaments grouped by week. The constructor that takes a list stores the groups, and each text
 * change runs the search. Only queries of three or more characters rebuild the grouped list, which
 * then sets the list's visibility and the status message. Appearing animates the search bar and
 * logs a page-load audit event, and disappearing animates it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Localization;
using TALVENOR.Framework;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;

namespace TALVENOR.Features.Tournament
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentGroupSearchPage : ContentBasePage
    {
        /// <summary>
        /// Source groups to search, set only by the constructor that takes a list.
        /// </summary>
        private List<TournamentGroup> _calendarCollection;
        /// <summary>
        /// Result of the latest search, also used as the list view's ItemsSource.
        /// </summary>
        private List<GroupedList<string, Tournament>> _calendarGrouped;

        public TournamentGroupSearchPage()
        {
            InitializeComponent();

            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => { await OnBackPress(); })
            });
        }

        /// <summary>
        /// Chains to the parameterless constructor so the component and the back-button behavior
        /// are set up before the groups are stored.
        /// </summary>
        public TournamentGroupSearchPage(List<TournamentGroup> tournamentGroups) : this()
        {
            _calendarCollection = tournamentGroups;
        }

        #region Overrides

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // TranslateTo is absolute: this moves the bar to a Y translation of -80 over 800 ms,
            // and OnDisappearing moves it to +80.
            TournamentSearchBar.TranslateTo(0, -80, 800, Easing.SinIn);
            TournamentSearchBar.SearchFocused = true;
            PZTelemetryService.SetName("TournamentGroupSearch", "TournamentGroupSearch");
            await PZTelemetryService.SendAuditInfo("TournamentGroupSearch", ActionType.PageLoad, LogType.Message, 0);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            TournamentSearchBar.TranslateTo(0, 80, 800, Easing.SinIn);
        }

        #endregion

        #region Search 

        private void OnSearchCommand(string searchText)
        {
            try
            {
                // Shorter queries, such as "ab", take the else branch and do not search.
                if (!string.IsNullOrEmpty(searchText) && searchText.Length >= 3)
                {
                    // Compares case-insensitively by lowering both sides. A group is kept only if
                    // at least one of its tournaments matches, and it then holds just the matching
                    // tournaments under its WeekofYear key, so no group is shown empty.
                    IEnumerable<GroupedList<string, Tournament>> search = _calendarCollection
                        .Where(c => c.Tournaments.Any(t => t.Filter.ToLower().Contains(searchText.ToLower())))
                        .Select(tournamentCalendarItems => new GroupedList<string, Tournament>(
                            tournamentCalendarItems.WeekofYear,
                            tournamentCalendarItems.Tournaments.Where(t => t.Filter.ToLower().Contains(searchText.ToLower()))));

                    // Materializes the query once, so Count and Any below do not rerun the filter.
                    _calendarGrouped = new List<GroupedList<string, Tournament>>(search);

                    TournamentSearchListView.ItemsSource = _calendarGrouped;
                    // The |= can only switch the list on, so a search with no results leaves it
                    // visible if it already was.
                    TournamentSearchListView.IsVisible |= _calendarGrouped != null && _calendarGrouped.Any();

                    if (_calendarGrouped.Count == 0)
                    {
                        ActivityStatusGridName.Message = Localization.Resources.NoTournamentsMsg;
                        ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
                        ActivityStatusGridName.ShowMessage = true;
                    }
                    else
                    {
                        ActivityStatusGridName.ShowMessage = false;
                    }
                }
                else
                {
                    ActivityStatusGridName.ShowMessage = false;
                    // This branch is reached only for empty or short text, so the condition is
                    // false and &= hides the list.
                    TournamentSearchListView.IsVisible &= !string.IsNullOrEmpty(searchText) && (searchText?.Length >= 3);
                }
            }
            catch (Exception exception)
            {
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.ShowMessage = true;
                PZTelemetryService.TrackException(exception);
            }
        }

        private async void OnDetailSheetSelectedCommand(object sender, EventArgs e)
        {
            try
            {
                // Acts only when the tapped button's binding context is a Tournament.
                if ((sender as Button).BindingContext is Tournament tournament)
                {
                    // Opens the tournament's details sheet URL in the browser through
                    // Xamarin.Essentials, and the empty catch discards any failure.
                    await Browser.OpenAsync(tournament.DetailsSheetUrl);
                }
            }
            catch (Exception)
            {
            }
        }

        private void TournamentSearchBar_OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // Every text change reruns the search with the new text.
            OnSearchCommand(e.NewTextValue);
        }

        #endregion
    }
}
