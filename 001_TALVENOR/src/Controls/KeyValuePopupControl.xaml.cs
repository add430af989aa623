/*
 * Shows a list of TeamManagementModel items in a popup and lets the user pick one. A tap on an
 * item unmarks every item in FilterItemsList, marks the tapped one and raises
 * OnFilterPopupOptionSelected, while the popup stays open. A second tap on that same item closes
 * it. The close icon, the back button and a background tap also close it through PopupNavigation.
 * The title, list height, image and items are bindable properties set by whoever opens the popup.
 */
using TALVENOR.Features.AddEditTeamMember;
using TALVENOR.Utils;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KeyValuePopupControl : PopupPage
    {
        public static readonly BindableProperty FilterHeaderTitleProperty = BindableProperty.Create(
            nameof(FilterHeaderTitle),
            typeof(string),
            typeof(KeyValuePopupControl),
            string.Empty,
            BindingMode.OneWay);

        public static readonly BindableProperty FilterListHeightProperty = BindableProperty.Create(
            nameof(FilterListHeight),
            typeof(int),
            typeof(KeyValuePopupControl),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty FilterImageSourceProperty = BindableProperty.Create(
            nameof(FilterImageSource),
            typeof(string),
            typeof(KeyValuePopupControl),
            string.Empty,
            BindingMode.OneWay);

        public static readonly BindableProperty FilterItemsListProperty = BindableProperty.Create(
            nameof(FilterItemsList),
            typeof(ObservableRangeCollection<TeamManagementModel>),
            typeof(KeyValuePopupControl),
            null,
            BindingMode.OneWay);

        public ICommand KeyValuePopupListItemSelectCommand { get; set; }

        /// <summary>
        /// Last item picked, which OnFilterSelectedCommand compares against to choose between
        /// closing and selecting.
        /// </summary>
        private TeamManagementModel selectedFilterItem;

        public KeyValuePopupControl()
        {
            InitializeComponent();
            // Routes every item tap through OnFilterSelectedCommand, so selection and closing
            // follow one path.
            KeyValuePopupListItemSelectCommand = new Command<TeamManagementModel>(OnFilterSelectedCommand);
            FilterCloseImage.Source = (FontImageSource)Application.Current.Resources["XClose"];
        }

        private void OnFilterSelectedCommand(TeamManagementModel filterTextItem)
        {
            // Compared by reference, so only tapping the same instance again closes the popup. An
            // equal-valued copy counts as a new pick. The field starts null, so the first pick
            // always selects.
            if (selectedFilterItem == filterTextItem)
            {
                this.ClosePopup();
                return;
            }
            selectedFilterItem = filterTextItem;
            // Clears earlier marks so at most one item ends up selected. FilterItemsList must be
            // set before any tap, since a null list throws here.
            foreach (var item in this.FilterItemsList)
            {
                if (item.IsSelected)
                {
                    item.IsSelected = false;
                }
            }
            filterTextItem.IsSelected = true;
            // Hands the new pick to subscribers. The popup stays open until the same item is
            // tapped again or it is dismissed.
            OnFilterPopupOptionSelected.Invoke(filterTextItem);
        }

        public string FilterHeaderTitle
        {
            get { return (string)GetValue(FilterHeaderTitleProperty); }
            // Stores the title in upper case, so setting "Team" shows and reads back "TEAM". A
            // null title throws here.
            set { SetValue(FilterHeaderTitleProperty, value.ToUpper()); }
        }

        public int FilterListHeight
        {
            get { return (int)GetValue(FilterListHeightProperty); }
            set { SetValue(FilterListHeightProperty, value); }
        }

        public string FilterImageSource
        {
            get { return (string)GetValue(FilterImageSourceProperty); }
            set { SetValue(FilterImageSourceProperty, value); }
        }

        public ObservableRangeCollection<TeamManagementModel> FilterItemsList
        {
            get { return (ObservableRangeCollection<TeamManagementModel>)GetValue(FilterItemsListProperty); }
            set { SetValue(FilterItemsListProperty, value); }
        }

        public delegate void KeyValuePopupControlDelegate(TeamManagementModel checkMenuItem);

        public event KeyValuePopupControlDelegate OnFilterPopupOptionSelected;

        void OnFilterCloseImageGestureRecognizerTapped(object sender, EventArgs e)
        {
            ClosePopup();
        }

        protected override bool OnBackButtonPressed()
        {
            ClosePopup();
            // Returning true marks the back press as handled, so only ClosePopup removes the page.
            return true;
        }

        /// <summary>
        /// async void returns to callers before the animated pop finishes.
        /// </summary>
        private async void ClosePopup()
        {
            await PopupNavigation.Instance.PopAsync(true);
        }

        protected override bool OnBackgroundClicked()
        {
            ClosePopup();
            // Returns false because ClosePopup already pops the page.
            return false;
        }
    }
}
