using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TALVENOR.Controls;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Tournament.Models;
using TALVENOR.Framework;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Tournament
{
    /// <summary>
    /// The calendar tab: tournament calendar, cut-offs, detail sheets, hotels, visas and
    /// transportation of the current event year, one section at a time from the header menu.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentsPage : ContentBasePage
    {
        private const int CalendarTab = 1, CutOffsTab = 2, DetailSheetsTab = 3, HotelsTab = 4, VisasTab = 5, TransportationTab = 6;

        private readonly ITournamentCalendarService _tournamentService;
        private FilterTextHeaderControl _navFilterControl;

        public TournamentsPage()
        {
            InitializeComponent();
            _tournamentService = ServiceLocator.Instance.Resolve<ITournamentCalendarService>();

            _navFilterControl = ShellHeaderTemplateName.FindByName<FilterTextHeaderControl>("NavFilterControl");
            var displayInfo = DeviceDisplay.MainDisplayInfo;
            _navFilterControl.ListHeight = (int)(displayInfo.Height / displayInfo.Density) - (Device.RuntimePlatform == Device.Android ? 165 : 105);
            _navFilterControl.FilterHeaderTitle = Localization.Resources.TournamentsTitle.ToUpper();
            _navFilterControl.BorderColor = Color.Gray;
            _navFilterControl.ItemsSource = new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem { Id = CalendarTab, Title = Localization.Resources.CalendarText.ToUpper(), IsSelected = true },
                new QUATEZOCheckMenuItem { Id = CutOffsTab, Title = Localization.Resources.CutOffsText.ToUpper() },
                new QUATEZOCheckMenuItem { Id = DetailSheetsTab, Title = Localization.Resources.DetailSheetBtnText.ToUpper() },
                new QUATEZOCheckMenuItem { Id = HotelsTab, Title = Localization.Resources.HotelsText.ToUpper() },
                new QUATEZOCheckMenuItem { Id = VisasTab, Title = Localization.Resources.VisasText.ToUpper() },
                new QUATEZOCheckMenuItem { Id = TransportationTab, Title = Localization.Resources.TransportationText.ToUpper(), IsLastItem = true },
            };
            _navFilterControl.FilterValue = _navFilterControl.ItemsSource.First().Title;
            _navFilterControl.FilterControlSelectedTapped += NavFilterControl_FilterControlSelectedTapped;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (_navFilterControl.SelectedItem == null)
            {
                _navFilterControl.SelectedItem = _navFilterControl.ItemsSource.First();
                await LoadTab(CalendarTab);
            }

            PZTelemetryService.SetName("Tournaments", "Tournaments");
            await PZTelemetryService.SendAuditInfo("Tournaments", ActionType.PageLoad);
        }

        private int CurrentTab => _navFilterControl.SelectedItem?.Id ?? CalendarTab;

        private async void NavFilterControl_FilterControlSelectedTapped(object sender, EventArgs e)
        {
            _navFilterControl.FilterValue = _navFilterControl.SelectedItem.Title;
            await LoadTab(CurrentTab);
        }

        private async void OnRetryTapped(object sender, EventArgs e) => await LoadTab(CurrentTab);

        private async void OnRefreshing(object sender, EventArgs e)
        {
            await LoadTab(CurrentTab);
            if (sender is ListView listView)
                listView.IsRefreshing = false;
        }

        private async void OnTypeFilterTapped(object sender, FilterItemArgs e) => await LoadTab(CurrentTab);

        private async void OnYearFilterTapped(object sender, FilterItemArgs e) => await LoadTab(CurrentTab);

        private async Task LoadTab(int tab)
        {
            CalendarTabSection.IsVisible = tab == CalendarTab;
            CutOffTabSection.IsVisible = tab == CutOffsTab;
            DetailSheetTabSection.IsVisible = tab == DetailSheetsTab;
            HotelsTabSection.IsVisible = tab == HotelsTab;
            VisasTabSection.IsVisible = tab == VisasTab;
            TransportationTabSection.IsVisible = tab == TransportationTab;

            var eventYear = App.CurrentSettings.CurrentEventYear;
            ActivityIndicator.IsBusy = true;
            ActivityIndicator.ShowMessage = false;
            try
            {
                bool hasData;
                switch (tab)
                {
                    case CalendarTab:
                        var calendar = await _tournamentService.GetTournamentCalendar(eventYear, TournamentType.All);
                        CalendarTabSection.CalendarGrouped = calendar?.Item1?.Select(week => new GroupedList<string, Tournament>(week.WeekofYear, week.Tournaments)).ToList();
                        CalendarTabSection.IsPDFCalenderAvailable = !string.IsNullOrEmpty(calendar?.Item2?.PdfDownloadUrlTour);
                        _calendarPdfUrl = calendar?.Item2?.PdfDownloadUrlTour;
                        hasData = calendar?.Item1 != null;
                        break;
                    case CutOffsTab:
                        var cutOffs = await _tournamentService.GetTournamentCutoffs(eventYear, TournamentType.All);
                        CutOffTabSection.CutOffGrouped = cutOffs?.Select(week => new GroupedList<string, TournamentCutOff>(week.WeekofYear, week.TournamentCutOffs)).ToList();
                        hasData = cutOffs != null;
                        break;
                    case DetailSheetsTab:
                        var detailSheets = await _tournamentService.GetDetailSheets(eventYear, TournamentType.All);
                        DetailSheetTabSection.DetailListItems = detailSheets?.Content?.DetailSheets;
                        hasData = detailSheets?.Content?.DetailSheets != null;
                        break;
                    case HotelsTab:
                        var hotels = (await _tournamentService.GetHotels())?.Content;
                        HotelsTabSection.HotelInfo = hotels;
                        HotelsTabSection.HotelCollection = AllLinks(hotels);
                        hasData = hotels != null;
                        break;
                    case VisasTab:
                        var visas = (await _tournamentService.GetVisas())?.Content;
                        VisasTabSection.VisaInfo = visas;
                        VisasTabSection.VisaCollection = AllLinks(visas);
                        hasData = visas != null;
                        break;
                    default:
                        var transportation = (await _tournamentService.GetTransportation())?.Content;
                        TransportationTabSection.TransportationInfo = transportation;
                        TransportationTabSection.TransportCollection = AllLinks(transportation);
                        hasData = transportation != null;
                        break;
                }

                if (!hasData)
                {
                    ActivityIndicator.Message = Localization.Resources.EmptyMsg;
                    ActivityIndicator.MessageType = MessageTypes.InformationMsg;
                    ActivityIndicator.ShowMessage = true;
                }
            }
            catch (Exception ex)
            {
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        private string _calendarPdfUrl;

        /// <summary>
        /// The tour links first, then the challenger links.
        /// </summary>
        private static List<Challenger> AllLinks(TourDetails details)
        {
            return (details?.Tour ?? new List<Challenger>()).Concat(details?.Challenger ?? new List<Challenger>()).ToList();
        }

        private async void OnDetailSheetTapped(object sender, EventArgs e)
        {
            var tournament = (sender as BindableObject)?.BindingContext as Tournament;
            if (!string.IsNullOrEmpty(tournament?.DetailsSheetUrl))
                await LaunchExternalSite(tournament.DetailsSheetUrl);
        }

        private async void OnPDFIconTapped(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_calendarPdfUrl))
                await LaunchExternalSite(_calendarPdfUrl);
        }

        private async void OnLinkTapped(object sender, EventArgs e)
        {
            var link = (sender as BindableObject)?.BindingContext as Challenger;
            if (!string.IsNullOrEmpty(link?.FormUrl))
                await LaunchExternalSite(link.FormUrl);
        }
    }
}
