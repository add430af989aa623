/*
 * Draws one tab as a three-row grid: an icon and a title bound to the SmartTabItem in
 * BindingContext, and a bar 3 units high. The grid listens to PropertyChanged on the current tab
 * item. UpdateState recolours the title and shows or hides the bar whenever the item, any of its
 * properties or any colour property changes. A tap passes the BindingContext to
 * ItemSelectedCommand.
 */
using System.ComponentModel;
using System.Windows.Input;
using TALVENOR.Models;
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    /// <summary>
    /// One tab of TabControl (BindingContext: SmartTabItem): icon and title in the active or
    /// inactive colour, a bar under the active tab; a tap runs ItemSelectedCommand with the tab.
    /// </summary>
    public class TabItemGrid : Grid
    {
        /// <summary>
        /// All three colour properties share OnColorChanged, so changing any one of them repaints
        /// the tab in its current state.
        /// </summary>
        public static readonly BindableProperty ActiveColorProperty =
            BindableProperty.Create(nameof(ActiveColor), typeof(Color), typeof(TabItemGrid), Color.Black, propertyChanged: OnColorChanged);

        public static readonly BindableProperty InActiveColorProperty =
            BindableProperty.Create(nameof(InActiveColor), typeof(Color), typeof(TabItemGrid), Color.Gray, propertyChanged: OnColorChanged);

        public static readonly BindableProperty BarColorProperty =
            BindableProperty.Create(nameof(BarColor), typeof(Color), typeof(TabItemGrid), Color.Black, propertyChanged: OnColorChanged);

        public static readonly BindableProperty ItemSelectedCommandProperty =
            BindableProperty.Create(nameof(ItemSelectedCommand), typeof(ICommand), typeof(TabItemGrid), null);

        private readonly Label _title;
        private readonly BoxView _bar;
        /// <summary>
        /// The item the handler is attached to. It is kept so the handler can be removed from the
        /// old item when BindingContext changes.
        /// </summary>
        private SmartTabItem _tab;

        public TabItemGrid()
        {
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = 3 });

            var icon = new Image { HeightRequest = 24, WidthRequest = 24, HorizontalOptions = LayoutOptions.Center };
            icon.SetBinding(Image.SourceProperty, nameof(SmartTabItem.Icon));
            Children.Add(icon, 0, 0);

            _title = new Label { HorizontalTextAlignment = TextAlignment.Center };
            _title.SetBinding(Label.TextProperty, nameof(SmartTabItem.Title));
            Children.Add(_title, 0, 1);

            _bar = new BoxView();
            Children.Add(_bar, 0, 2);

            var tap = new TapGestureRecognizer();
            // The command receives the whole BindingContext as its parameter; with no command
            // bound, a tap does nothing.
            tap.Tapped += (sender, e) => ItemSelectedCommand?.Execute(BindingContext);
            GestureRecognizers.Add(tap);
        }

        public Color ActiveColor { get => (Color)GetValue(ActiveColorProperty); set => SetValue(ActiveColorProperty, value); }
        public Color InActiveColor { get => (Color)GetValue(InActiveColorProperty); set => SetValue(InActiveColorProperty, value); }
        public Color BarColor { get => (Color)GetValue(BarColorProperty); set => SetValue(BarColorProperty, value); }
        public ICommand ItemSelectedCommand { get => (ICommand)GetValue(ItemSelectedCommandProperty); set => SetValue(ItemSelectedCommandProperty, value); }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Unsubscribing before the swap stops a replaced item's changes from repainting this
            // grid.
            if (_tab != null)
                _tab.PropertyChanged -= OnTabPropertyChanged;
            _tab = BindingContext as SmartTabItem;
            if (_tab != null)
                _tab.PropertyChanged += OnTabPropertyChanged;
            UpdateState();
        }

        /// <summary>
        /// A change to any property of the item causes a repaint, not only a change to IsActive.
        /// </summary>
        private void OnTabPropertyChanged(object sender, PropertyChangedEventArgs e) => UpdateState();

        private static void OnColorChanged(BindableObject bindable, object oldValue, object newValue) => ((TabItemGrid)bindable).UpdateState();

        private void UpdateState()
        {
            // Anything other than a SmartTabItem whose IsActive is true shows the inactive colour
            // and hides the bar; this includes a null context.
            var isActive = _tab?.IsActive == true;
            _title.TextColor = isActive ? ActiveColor : InActiveColor;
            _bar.Color = BarColor;
            _bar.IsVisible = isActive;
        }
    }
}
