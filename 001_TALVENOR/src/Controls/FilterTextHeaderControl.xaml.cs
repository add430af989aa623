/*
 * A header control that, when tapped, opens a popup list of check items, marks the item whose
 * title matches the current filter text, and reports the user's pick back. The tap handler prefers
 * the bound Items collection and falls back to ItemsSource only when Items is null or empty. The
 * popup's title, height, image, border and styles are copied from this control's plain properties
 * at the moment it opens. Picking an option stores it in SelectedItem, raises
 * FilterControlSelectedTapped and pops the popup. A static helper classifies the main display as
 * small by its pixel size.
 */
using TALVENOR.Models;
using TALVENOR.Utils;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterTextHeaderControl : Grid
    {
        /// <summary>
        /// Text matched against item titles to decide which item shows as selected; defaults to an
        /// empty string.
        /// </summary>
        public static readonly BindableProperty FilterValueProperty = BindableProperty.Create("FilterValue", typeof(string), typeof(FilterTextHeaderControl), string.Empty, propertyChanged: null, defaultBindingMode: BindingMode.OneWay);
        public string FilterValue
        {
            get => (string)GetValue(FilterValueProperty);
            set => SetValue(FilterValueProperty, value);
        }

        /// <summary>
        /// TwoWay, so the option picked in the popup flows back to whatever is bound here.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create("SelectedItem", typeof(QUATEZOCheckMenuItem), typeof(FilterTextHeaderControl), defaultBindingMode: BindingMode.TwoWay);
        public QUATEZOCheckMenuItem SelectedItem
        {
            get => (QUATEZOCheckMenuItem)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// The default collection is created once with the property, so every control that never
        /// sets Items reads that same instance.
        /// </summary>
        public static readonly BindableProperty ItemsProperty = BindableProperty.Create("Items", typeof(ObservableRangeCollection<QUATEZOCheckMenuItem>), typeof(FilterTextHeaderControl), new ObservableRangeCollection<QUATEZOCheckMenuItem>(), defaultBindingMode: BindingMode.OneWay);
        public ObservableRangeCollection<QUATEZOCheckMenuItem> Items
        {
            get => (ObservableRangeCollection<QUATEZOCheckMenuItem>)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        /// <summary>
        /// These are plain properties rather than bindable ones, so the values are read only when
        /// the popup is built on a tap.
        /// </summary>
        public ObservableRangeCollection<QUATEZOCheckMenuItem> ItemsSource { get; set; }
        public string FilterHeaderTitle { get; set; }
        public int ListHeight { get; set; }
        public string FilterCloseImageSource { get; set; }
        public bool IsCheckImageVisible { get; set; }
        public Style FilterHeaderTitleStyle { get; set; }
        public Style FilterTextItemStyle { get; set; }
        public Color BorderColor { get; set; }

        public FilterTextHeaderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised after SelectedItem is updated, carrying the EventArgs of the tap that opened the
        /// popup.
        /// </summary>
        public event EventHandler FilterControlSelectedTapped;

        async void FilterValueTapGestureRecognizer_OnTapped(object sender, EventArgs args)
        {
            if (Items != null && Items.Any())
            {
                ItemsSource = Items;
            }

            if (ItemsSource != null && ItemsSource.Any())
            {
                var filterPopup = new FilterPopupControl
                {
                    CloseWhenBackgroundIsClicked = true,
                    BackgroundInputTransparent = true,
                    FilterHeaderTitle = FilterHeaderTitle,
                    FilterListHeight = ListHeight,
                    FilterImageSource = FilterCloseImageSource,
                    IsCheckImageVisible = IsCheckImageVisible,
                    BorderColor = BorderColor,
                    HeaderTitleStyle = FilterHeaderTitleStyle,
                    FilterTextItemStyle = FilterTextItemStyle
                };

                foreach (var item in ItemsSource)
                {
                    // Case-insensitive match: FilterValue "open" selects an item titled "Open". If
                    // nothing matches, every item is cleared, and items sharing a title are all
                    // selected.
                    if (string.Compare(item.Title, FilterValue, true) == 0)
                    {
                        item.IsSelected = true;
                    }
                    else
                    {
                        item.IsSelected = false;
                    }
                }

                filterPopup.FilterItemsList = ItemsSource;

                filterPopup.OnFilterPopupOptionSelected += async (QUATEZOCheckMenuItem checkValueSelected) =>
                {
                    SelectedItem = checkValueSelected;

                    FilterControlSelectedTapped?.Invoke(this, args);

                    // The list is detached before popping, and the pop is skipped when no popup is
                    // on the stack.
                    if (PopupNavigation.Instance.PopupStack.Any())
                    {
                        filterPopup.FilterItemsList = null;
                        await PopupNavigation.Instance.PopAsync();
                    }
                };

                // push the Control
                if (PopupNavigation.Instance.PopupStack.Count == 0)
                {
                    // Pushed only when the popup stack is empty, so a tap while any popup is
                    // showing opens nothing.
                    await PopupNavigation.Instance.PushAsync(filterPopup);
                }
            }
        }

        public static bool IsASmallDevice()
        {
            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
            double width = mainDisplayInfo.Width;
            double height = mainDisplayInfo.Height;
            // The size is in pixels and depends on orientation: 720x1280 counts as small, but the
            // same screen in landscape (1280x720) fails the width test.
            return width <= 768 && height <= 1280;
        }
    }
}
