/*
 * Filters a caller-supplied tournament list as the user types, and opens a tournament's detail
 * sheet in the browser. Each search-bar text change runs OnSearchCommand, which rebuilds the list
 * view's source from the stored collection and shows a status message when nothing matches or an
 * error occurs. The list constructor chains to the parameterless one for the back-button setup,
 * then stores the collection that searching needs.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Localization;
using TALVENOR.Models.Enums;
using TALVENOR.Templates.NavBars;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Tournament
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentSearchPage
    {
        /// <summary>
        /// Set only by the list constructor; after the parameterless one it stays null, so a search
        /// throws inside Where and the catch shows the error message.
        /// </summary>
        private readonly List<Tournament> _tournaments;
        public TournamentSearchPage()
        {
            InitializeComponent();

            Xamarin.Forms.Shell.SetBackButtonBehavior(this,
            new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => await OnBackPress())
            });
        }

        public TournamentSearchPage(List<Tournament> tournamentsCollections) : this()
        {
            TournamentSearchBar.SearchFocused = true;
            _tournaments = tournamentsCollections;

            PZTelemetryService.SetName("TournamentSearch", "TournamentSearch");
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Moves the bar 80 units up over 800 ms; because this is awaited, the page-load audit
            // is sent only after the animation finishes.
            await TournamentSearchBar.TranslateTo(0, -80, 800, Easing.SinIn);
            await PZTelemetryService.SendAuditInfo("TournamentSearch", ActionType.PageLoad, LogType.Message, 0);

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Not awaited, so the page leaves while the bar slides back 80 units, restoring the
            // offset that OnAppearing subtracts.
            TournamentSearchBar.TranslateTo(0, 80, 800, Easing.SinIn);

        }
        private void OnSearchCommand(string searchText)
        {
            try
            {
                // Searching starts at three characters: "ab" takes the else branch, while "abc"
                // filters.
                if (!string.IsNullOrEmpty(searchText) && searchText.Length >= 3)
                {
                    // Case-insensitive substring match on Filter, so "cup" matches "World CUP"; a
                    // null Filter throws and lands in the catch.
                    var filteredList = _tournaments.Where(t => t.Filter.ToLower().Contains(searchText.ToLower())).ToList();

                    TournamentSearchListView.ItemsSource = filteredList;
                    // The |= can only turn visibility on, so with zero matches an already visible
                    // list stays visible with an empty source.
                    TournamentSearchListView.IsVisible |= filteredList != null && filteredList.Any();

                    if (filteredList.Count == 0)
                    {
                        ActivityStatusGridName.Message = Features.Localization.Resources.NoTournamentsMsg;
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
                    // In this branch the right side is always false, so &= hides the list whenever
                    // fewer than three characters are typed.
                    TournamentSearchListView.IsVisible &= !string.IsNullOrEmpty(searchText) && searchText?.Length >= 3;
                }
            }
            catch (Exception e)
            {
                ActivityStatusGridName.Message = Features.Localization.Resources.ErrorMessage;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.ShowMessage = true;

                PZTelemetryService.TrackException(e);
            }
        }

        private async void OnDetailSheetSelectedCommand(object sender, EventArgs e)
        {
            try
            {
                Tournament tournament = (sender as Button).BindingContext as Tournament;

                if (tournament != null)
                {
                    await Browser.OpenAsync(tournament.DetailSheetPdfUrl);
                }
            }
            catch (Exception)
            {
            }
        }

        private void TournamentSearchBar_SearchTextChanged(object sender, TextChangedEventArgs e)
        {
            OnSearchCommand(e.NewTextValue);
        }

        private async void OnDetailSheetTappped(object sender, EventArgs e)
        {
            // Uses the same lookup as OnDetailSheetSelectedCommand but opens DetailsSheetUrl, and
            // has no try block, so failures here are not caught by this method.
            Tournament tournament = (sender as Button).BindingContext as Tournament;

            if (tournament != null)
            {
                await Browser.OpenAsync(tournament.DetailsSheetUrl);
            }
        }
    }
}
