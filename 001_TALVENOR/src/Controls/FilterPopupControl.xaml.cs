/*
 * Shows a popup page with a list of check-menu filter items, an optional two-tab row for
 * tournament and deadline date, a header title and a close image. Choosing an item through
 * FilterPopupListItemSelectCommand keeps a single item selected and reports it through
 * OnFilterPopupOptionSelected, while choosing the current item again closes the popup. The
 * header-title setter and both tab taps write the same two frame colours, so whichever runs last
 * decides the highlighted tab. The close image, back button and background tap all close through
 * ClosePopup.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TALVENOR.Features.Localization;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TALVENOR.Models;
using TALVENOR.Utils;
using Rg.Plugins.Popup.Extensions;

namespace TALVENOR.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterPopupControl : PopupPage
    {
        /// <summary>
        /// Signature of the selection event; it receives the item just chosen.
        /// </summary>
        public delegate void FilterPopupControlDelegate(QUATEZOCheckMenuItem checkMenuItem);
        public ICommand FilterPopupListItemSelectCommand { get; set; }
        public event FilterPopupControlDelegate OnFilterPopupOptionSelected;

        /// <summary>
        /// Last item chosen through the command, compared by reference to detect a repeat choice;
        /// only the command updates it.
        /// </summary>
        private QUATEZOCheckMenuItem selectedFilterItem;


        public static readonly BindableProperty FilterHeaderTitleProperty =
           BindableProperty.Create("FilterHeaderTitle", typeof(string), typeof(FilterPopupControl),
               string.Empty, propertyChanged: null);


        public static readonly BindableProperty FilterImageSourceProperty =
           BindableProperty.Create("FilterImageSource", typeof(string), typeof(FilterPopupControl),
               string.Empty, propertyChanged: null);


        public static readonly BindableProperty IsCheckImageVisibleProperty =
           BindableProperty.Create("IsCheckImageVisible", typeof(bool), typeof(FilterPopupControl),
               true, propertyChanged: null);

        /// <summary>
        /// The default is read from application resources when the type is first initialised, so
        /// Grey05 must already be loaded before this control is first used.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
             BindableProperty.Create("BorderColor", typeof(Color), typeof(FilterPopupControl),
                 Application.Current.Resources["Grey05"]);

        public static readonly BindableProperty FilterTextItemStyleProperty =
           BindableProperty.Create("FilterTextItemStyle", typeof(Style), typeof(FilterPopupControl),
               null, propertyChanged: null);

        public FilterPopupControl()
        {
            InitializeComponent();
            // Wraps OnFilterSelectedCommand so the chosen item arrives as the typed command
            // parameter.
            FilterPopupListItemSelectCommand = new Command<QUATEZOCheckMenuItem>(OnFilterSelectedCommand);
            FilterCloseImage.Source = (FontImageSource)Application.Current.Resources["XClose"];

        }

        private void OnFilterSelectedCommand(QUATEZOCheckMenuItem filterTextItem)
        {
            // Choosing A and then A again closes the popup without raising the event; choosing B
            // after A falls through, clears A and selects B.
            if (selectedFilterItem == filterTextItem)
            {
                ClosePopup();
                return;
            }
            selectedFilterItem = filterTextItem;

            // Clears every flag first so at most one item in the bound list ends up selected.
            foreach (var item in FilterItemsList)
            {
                if (item.IsSelected)
                    item.IsSelected = false;
            }
            filterTextItem.IsSelected = true;
            // Subscribers receive the item after its IsSelected flag has been set.
            OnFilterPopupOptionSelected(filterTextItem);
        }

        public string FilterHeaderTitle
        {
            get => (string)GetValue(FilterHeaderTitleProperty);
            set
            {
                // The value is stored upper-cased, so it must not be null, and the comparisons
                // below test the upper-cased text against the localized titles.
                SetValue(FilterHeaderTitleProperty, value.ToUpper());
                if (FilterHeaderTitle.Equals(TALVENOR.Features.Localization.Resources.ByTournamentFilterText) ||
                    FilterHeaderTitle.Equals(TALVENOR.Features.Localization.Resources.SelectTournemnetText))
                {
                    // Tournament titles highlight the tournament frame and dim the deadline frame;
                    // a title matching neither pair leaves both colours unchanged.
                    DeadlineDateFame.BackgroundColor = (Color)Application.Current.Resources["PrimaryListColor"];
                    TournamentFame.BackgroundColor = (Color)Application.Current.Resources["SegmentSelectedColor"];
                }
                else if (FilterHeaderTitle.Equals(TALVENOR.Features.Localization.Resources.ByDeadlineFilterText) ||
                    FilterHeaderTitle.Equals(TALVENOR.Features.Localization.Resources.SelectDeadlineDateText))
                {
                    TournamentFame.BackgroundColor = (Color)Application.Current.Resources["PrimaryListColor"];
                    DeadlineDateFame.BackgroundColor = (Color)Application.Current.Resources["SegmentSelectedColor"];
                }
            }
        }

        public int FilterListHeight
        {
            set
            {
                // Write-only; the integer is widened to a double for the list view's requested
                // height.
                FilterItemsListView.HeightRequest = (double)value;
            }
        }
        public bool ShowTabSegment
        {
            set
            {
                // Write-only switch for the tournament and deadline tab row.
                TabSegmentLayout.IsVisible = value;
            }
        }

        public Style HeaderTitleStyle
        {
            set
            {
                // A null style is ignored and keeps the default header layout; a non-null one also
                // tightens spacing to a 16-unit header row and right column, a -8 label margin, no
                // close-button padding and a 14-unit left list margin.
                if (value != null)
                {
                    HeaderTitleLbl.Style = value;
                    HeaderSpace.Height = RightSpace.Width = 16;
                    HeaderTitleLbl.Margin = -8;
                    CloseButtonGrid.Padding = 0;
                    FilterItemsListView.Margin = new Thickness(14, 0, 0, 0);
                }
            }
        }


        public string FilterImageSource
        {
            get => (string)GetValue(FilterImageSourceProperty);
            set => SetValue(FilterImageSourceProperty, value);
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> FilterItemsList
        {
            // Reads back the list view's ItemsSource, so the collection assigned here is the one
            // the selection loop walks.
            get => (ObservableRangeCollection<QUATEZOCheckMenuItem>)FilterItemsListView.ItemsSource;
            set => FilterItemsListView.ItemsSource = value;
        }


        public bool IsCheckImageVisible
        {

            get => (bool)GetValue(IsCheckImageVisibleProperty);
            set => SetValue(IsCheckImageVisibleProperty, value);
        }

        public Color BorderColor
        {

            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Style FilterTextItemStyle
        {

            get => (Style)GetValue(FilterTextItemStyleProperty);
            set => SetValue(FilterTextItemStyleProperty, value);
        }

        void OnFilterCloseImageGestureRecognizerTapped(System.Object sender, System.EventArgs e)
        {
            ClosePopup();
        }

        protected override bool OnBackButtonPressed()
        {
            ClosePopup();
            // Returning true marks the back press as handled after the pop has been started.
            return true;
        }

        private async void ClosePopup()
        {
            await PopupNavigation.Instance.PopAsync();
        }

        protected override bool OnBackgroundClicked()
        {
            ClosePopup();

            // Returning false keeps the popup plugin from closing the page itself, since
            // ClosePopup has already started the pop.
            return false;
        }

        public event EventHandler OnDeadlineDateTapped;
        private void OnDeadlineDate_Tapped(object sender, EventArgs e)
        {
            // Highlights the deadline tab before notifying listeners, matching the deadline branch
            // of the header-title setter.
            TournamentFame.BackgroundColor =(Color)Application.Current.Resources["PrimaryListColor"];
            DeadlineDateFame.BackgroundColor = (Color)Application.Current.Resources["SegmentSelectedColor"];
            OnDeadlineDateTapped?.Invoke(sender, e);
        }

        public event EventHandler OnTournamentTapped;
        private void OnTournament_Tapped(object sender, EventArgs e)
        {
            // Highlights the tournament tab before notifying listeners, matching the tournament
            // branch of the header-title setter.
            DeadlineDateFame.BackgroundColor = (Color)Application.Current.Resources["PrimaryListColor"];
            TournamentFame.BackgroundColor = (Color)Application.Current.Resources["SegmentSelectedColor"];
            OnTournamentTapped?.Invoke(sender, e);
        }
    }
}
