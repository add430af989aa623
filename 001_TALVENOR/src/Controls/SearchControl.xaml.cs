/*
 * A Grid-based search box that exposes bindable properties for a tap command, the typed text,
 * focus, placeholder and enabled state. Edits in the inner SearchField entry go through
 * Search_TextChanged, which writes the new text out to SearchText and raises OnSearchTextChanged.
 * Setting SearchFocused to true or assigning SearchTapCommand is handled by static
 * property-changed callbacks that act on that instance's SearchField and gesture recognizers.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchControl : Grid
    {
        public static readonly BindableProperty SearchTapCommandProperty =
            BindableProperty.Create(nameof(SearchTapCommand), typeof(ICommand), typeof(SearchControl), null, BindingMode.OneWay, propertyChanged: OnSearchTapCommandChanged);
        public ICommand SearchTapCommand
        {
            set => SetValue(SearchTapCommandProperty, value);
            get => (ICommand)GetValue(SearchTapCommandProperty);
        }

        public static readonly BindableProperty SearchTextProperty =
            BindableProperty.Create(nameof(SearchText), typeof(string), typeof(SearchControl), string.Empty, BindingMode.OneWayToSource);
        public string SearchText
        {
            set => SetValue(SearchTextProperty, value);
            get => (string)GetValue(SearchTextProperty);
        }

        public event EventHandler<TextChangedEventArgs> OnSearchTextChanged;

        public SearchControl()
        {
            InitializeComponent();

            SearchField.Focus();
        }

        public static readonly BindableProperty SearchFocusedProperty =
            BindableProperty.Create(nameof(SearchFocused), typeof(bool), typeof(SearchControl), false,
                                    BindingMode.OneWay, propertyChanged: OnSearchFocusChanged);
        public bool SearchFocused {
            set => SetValue(SearchFocusedProperty, value);
            get => (bool)GetValue(SearchFocusedProperty);
        }

        public static readonly BindableProperty SearchPlaceholderProperty =
            BindableProperty.Create(nameof(SearchPlaceholder), typeof(string), typeof(SearchControl), string.Empty, BindingMode.OneWay);
        public string SearchPlaceholder
        {
            set => SetValue(SearchPlaceholderProperty, value);
            get => (string)GetValue(SearchPlaceholderProperty);
        }

        public static readonly BindableProperty SearchEnabledProperty =
            BindableProperty.Create(nameof(SearchEnabled), typeof(bool), typeof(SearchControl), true, BindingMode.OneWay);
        public bool SearchEnabled
        {
            set => SetValue(SearchEnabledProperty, value);
            get => (bool)GetValue(SearchEnabledProperty);
        }

        private void Search_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Compare returns 0 for equal strings and also when both are null, so an event that
            // changes nothing, such as "ab" to "ab", is ignored.
            if (string.Compare(e.OldTextValue, e.NewTextValue) == 0)
            {
                return;
            }

            // With no subscriber attached, SearchText is not updated either, so a binding on
            // SearchText only receives text while some handler is attached to the event.
            if (OnSearchTextChanged != null)
            {
                SearchText = e.NewTextValue;
                OnSearchTextChanged(sender, e);

                // A null NewTextValue is turned into an empty string here, which raises this
                // handler again with null becoming "".
                if (string.IsNullOrEmpty(e.NewTextValue))
                {
                    SearchField.Text = string.Empty;
                }
            }
        }

        private static void OnSearchFocusChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var searchControl = ((SearchControl)bindable);

            // Only true triggers an action: setting the property to false does not unfocus the
            // field.
            if ((bool)newValue)
            {
                searchControl.SearchField.Focus();
            }
        }

        private static void OnSearchTapCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var searchControl = ((SearchControl)bindable);

            // The check uses reference equality on the boxed values, so only the same non-null
            // command returns early, while null to null still adds a recognizer.
            if (newValue == oldValue && newValue != null)
            {
                return;
            }

            var searchTapRecognizer = new TapGestureRecognizer()
            {
                Command = searchControl.SearchTapCommand
            };

            // Recognizers added by earlier changes stay in GestureRecognizers, so each new command
            // adds one more recognizer.
            searchControl.GestureRecognizers.Add(searchTapRecognizer);
        }
    }
}
