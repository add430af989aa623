/*
 * Shows a tappable box that opens a popup list of TeamManagementModel options. Title, ListHeight
 * and ItemsSource are copied into a new popup on each tap. When the user picks an option, the
 * control takes it as its BindingContext, raises OnFilterSelectedTpped and pops the popup. The
 * popup is pushed only when the popup stack is empty.
 */
using System;
using System.Linq;
using TALVENOR.Features.AddEditTeamMember;
using TALVENOR.Utils;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    /// <summary>
    /// Shows the selected key/value option; a tap opens KeyValuePopupControl with the options.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KeyValueControl : Grid
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(ObservableRangeCollection<TeamManagementModel>), typeof(KeyValueControl), null);

        /// <summary>
        /// Two-way by default, so a binding that names no mode can still write a selection back to
        /// its source.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(TeamManagementModel), typeof(KeyValueControl), null, BindingMode.TwoWay);

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(KeyValueControl), string.Empty);

        /// <summary>
        /// Height handed to the popup's list; it is 0 when nothing is bound.
        /// </summary>
        public static readonly BindableProperty ListHeightProperty =
            BindableProperty.Create(nameof(ListHeight), typeof(int), typeof(KeyValueControl), 0);

        public KeyValueControl()
        {
            InitializeComponent();
        }

        public ObservableRangeCollection<TeamManagementModel> ItemsSource
        {
            get => (ObservableRangeCollection<TeamManagementModel>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public TeamManagementModel SelectedItem
        {
            get => (TeamManagementModel)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public int ListHeight
        {
            get => (int)GetValue(ListHeightProperty);
            set => SetValue(ListHeightProperty, value);
        }

        /// <summary>
        /// Raised when an option is picked; the sender is this control, whose BindingContext is
        /// then the picked option.
        /// </summary>
        public event EventHandler OnFilterSelectedTpped;

        /// <summary>
        /// A fresh popup and handler are built on every tap, so the popup always gets the current
        /// values of the bindable properties.
        /// </summary>
        private async void KeyValueTapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            var popup = new KeyValuePopupControl
            {
                CloseWhenBackgroundIsClicked = true,
                BackgroundInputTransparent = true,
                FilterHeaderTitle = Title,
                FilterListHeight = ListHeight,
                FilterImageSource = "XClose.png",
                FilterItemsList = ItemsSource
            };

            popup.OnFilterPopupOptionSelected += async (option) =>
            {
                // Setting BindingContext before raising the event lets a listener read the picked
                // option from the sender. It also replaces the context that this control's own
                // bindings resolve against.
                BindingContext = option;
                OnFilterSelectedTpped?.Invoke(this, EventArgs.Empty);
                // PopAsync removes whichever popup is on top of the stack.
                await PopupNavigation.Instance.PopAsync();
            };

            // A second tap while a popup is open does not stack another list.
            if (!PopupNavigation.Instance.PopupStack.Any())
            {
                await PopupNavigation.Instance.PushAsync(popup);
            }
        }
    }
}
