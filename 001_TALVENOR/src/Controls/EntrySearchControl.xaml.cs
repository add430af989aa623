/*
 * A search-entry layout built on Grid that exposes its placeholder text, icon and two commands as
 * bindable properties, so a page can set or data-bind them. It re-raises its two private tap
 * handlers as the public SearchTapped and ClearSearchTapped events. Construction loads the XAML
 * and then focuses the search field.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    public partial class EntrySearchControl : Grid
    {
        public event EventHandler SearchTapped;
        public event EventHandler ClearSearchTapped;

        /// <summary>
        /// Defaults to an empty string rather than null, as does the icon property.
        /// </summary>
        public static readonly BindableProperty SearchPlaceholderProperty
            = BindableProperty.Create(nameof(SearchPlaceholder), typeof(string), typeof(EntrySearchControl), string.Empty);

        /// <summary>
        /// Both command properties default to null until a consumer sets or binds them.
        /// </summary>
        public static readonly BindableProperty PartnerSearchCommandProperty
            = BindableProperty.Create(nameof(PartnerSearchCommand), typeof(ICommand), typeof(EntrySearchControl), default(ICommand));

        public static readonly BindableProperty ClearSelectedPartnerCommandProperty
            = BindableProperty.Create(nameof(ClearSelectedPartnerCommand), typeof(ICommand), typeof(EntrySearchControl), default(ICommand));

        public static readonly BindableProperty IconProperty
            = BindableProperty.Create(nameof(Icon), typeof(string), typeof(EntrySearchControl), string.Empty);

        public EntrySearchControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because SearchField is only assigned when the XAML
            // loads; calling it earlier would dereference null.
            SearchField.Focus();
        }

        public string SearchPlaceholder
        {
            get => (string)GetValue(SearchPlaceholderProperty);
            set => SetValue(SearchPlaceholderProperty, value);
        }

        public ICommand PartnerSearchCommand
        {
            get => (ICommand)GetValue(PartnerSearchCommandProperty);
            set => SetValue(PartnerSearchCommandProperty, value);
        }

        public ICommand ClearSelectedPartnerCommand
        {
            get => (ICommand)GetValue(ClearSelectedPartnerCommandProperty);
            set => SetValue(ClearSelectedPartnerCommandProperty, value);
        }

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        private void Search_Tapped(object sender, EventArgs e)
        {
            // Passes on the original sender and args; the null-conditional call does nothing when
            // no handler is subscribed.
            SearchTapped?.Invoke(sender, e);
        }

        private void ClearSearch_Tapped(object sender, EventArgs e)
        {
            ClearSearchTapped?.Invoke(sender, e);
        }
    }
}
