/*
 * Searches for players by the text typed into a search bar and shows either the matching list or a
 * status message. Each text change calls SearchString, which queries the player service only when
 * internet access is present and the text has at least three characters. When the device is
 * offline or the call throws, the text is kept in _searchData so that a retry tap on the status
 * grid can run the same search again. Tapping a player card sends that player through
 * MessagingCenter under "Partner". The page also slides the search bar when it appears or
 * disappears and logs a page-load audit entry.
 */
using TALVENOR.Features.Audit;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Refit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Players
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerSearchPage
    {
        readonly IPlayerService _playerService;
        private bool _isInternetPresent;
        private List<Player> _playersCollection { get; set; }
        /// <summary>
        /// Holds the text of the last search that ran offline or failed; the retry handler runs it
        /// again.
        /// </summary>
        private string _searchData = string.Empty;

        public PlayerSearchPage()
        {
            InitializeComponent();

            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () =>
                {
                    await OnBackPress();
                })
            });
            _isInternetPresent = Connectivity.NetworkAccess == NetworkAccess.Internet; 
            _playerService = ServiceLocator.Instance.Resolve<IPlayerService>();
            _playersCollection = new List<Player>();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // force search bar, when moving back from another page.
            PlayerSearchBar.TranslateTo(0, -80, 800, Easing.SinIn);
            await PZTelemetryService.SendAuditInfo("PlayerSearch", ActionType.PageLoad, LogType.Message);
        }

        //put the search back when away from this page
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            PlayerSearchBar.TranslateTo(0, 80, 800, Easing.SinIn);
        }

        async void PlayerSearchBar_OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            var searchText = e.NewTextValue;
            await SearchString(searchText);
        }

        async Task SearchString(string searchText)
        {
            try
            {
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    // Text shorter than three characters, such as "ab", never reaches the service.
                    if (!string.IsNullOrEmpty(searchText) && searchText.Length >= 3)
                    {
                        _playersCollection = await _playerService.SearchPlayers(searchText);
                        // The list is shown only when this search returns players.
                        PlayerResultsView.IsVisible =
                            _playersCollection != null && _playersCollection.Any();

                        if (_playersCollection.Count == 0)
                        {
                            activityStatusGrid.Message = Localization.Resources.NoPlayerssMsg;
                            activityStatusGrid.MessageType = MessageTypes.InformationMsg;
                            activityStatusGrid.ShowMessage = true;
                        }
                        else
                        {
                            activityStatusGrid.ShowMessage = false;
                            PlayerResultsView.ItemsSource = _playersCollection;
                        }
                    }
                    else
                    {
                        activityStatusGrid.ShowMessage = false;
                        // This branch runs only for text that is empty or shorter than three
                        // characters, so the right-hand side is false and the list is hidden.
                        PlayerResultsView.IsVisible = PlayerResultsView.IsVisible &&
                            !string.IsNullOrEmpty(searchText) && searchText?.Length >= 3;
                    }
                }
                else
                {
                    // With no internet access no call is made; the text is stored and the retry
                    // button is shown so the user can repeat the search.
                    _searchData = searchText;
                    activityStatusGrid.IsTryAgainButtonVisible = true;
                }
            }
            catch (Exception ex)
            {
                _searchData = searchText;
                activityStatusGrid.ShowMessage = true;
                activityStatusGrid.Message = Localization.Resources.ErrorMessage;
                activityStatusGrid.MessageType = MessageTypes.ErrorMsg;
                PZTelemetryService.TrackException(ex);
            }
        }

        private void PlayerCardFrame_SelectedPlayerEvent(object sender, EventArgs e)
        {
            var selectButton = sender as Button;
            // The tapped button's binding context is the Player item of its card.
            var selectedPlayer = selectButton.BindingContext as Player;

            // Subscribers registered for a Player sender with the message "Partner" receive the
            // selected player.
            MessagingCenter.Send(selectedPlayer, "Partner");
        }

        private void activityStatusGrid_RetryTapped(object sender, EventArgs e)
        {
            this.activityStatusGrid.ShowMessage = false;
            this.SearchString(this._searchData);
        }
    }

    /// <summary>
    /// Maps the service's JSON, where the "Data" array becomes Players.
    /// </summary>
    public class PlayerSearchResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }

        [JsonPropertyName("Data")]
        public List<Player> Players { get; set; }
    }
}
