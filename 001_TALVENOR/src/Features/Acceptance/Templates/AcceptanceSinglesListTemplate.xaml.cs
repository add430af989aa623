/*
 * Presents a singles acceptance list by forwarding its properties to named child views built by
 * the XAML: a filter control, a draw breakdown frame, and two bindable layouts for the main draw
 * and the alternates. Its three events re-raise the child views' filter and sort taps, so a parent
 * page can handle them without touching the children.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Localization;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Acceptance.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcceptanceSinglesListTemplate : ContentView
    {
        public AcceptanceSinglesListTemplate()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the filter control is created there.
            SinglesFilterControl.Title = TALVENOR.Features.Localization.Resources.FilterPopupTitle;
        }
        /// <summary>
        /// Assigning a collection also makes the filter control and the message label visible;
        /// nothing here hides them again.
        /// </summary>
        public ObservableRangeCollection<QUATEZOCheckMenuItem> QuatezoSinglesFilterEventsItems { get => SinglesFilterControl.ItemsSource; set { SinglesFilterControl.ItemsSource = value; SinglesFilterControl.IsVisible = true; MsgLabel.IsVisible = true; } }
        public QUATEZOCheckMenuItem SinglesFilterSelectedItem { get => SinglesFilterControl.SelectedItem; set => SinglesFilterControl.SelectedItem = value; }
        public bool IsSinglesEventSelected { set => MainSubStack.IsVisible = value; }
        public Event AcceptanceSelectedEvent { set => DrawBreakdownFrame.AcceptanceSelectedEvent = value; }
        public AcceptanceListResponse AcceptanceListSinglesResponseData { set => DrawBreakdownFrame.SetAcceptanceListSinglesResponseData(value); }
        /// <summary>
        /// The getter returns null when no source is set or the source is another collection type.
        /// </summary>
        public ObservableRangeCollection<AcceptanceDetails> QuatezoMainDrawSinglesAcceptanceList { get => BindableLayout.GetItemsSource(QUATEZOMainDrawView) as ObservableRangeCollection<AcceptanceDetails>; set => BindableLayout.SetItemsSource(QUATEZOMainDrawView, value); }
        public ObservableRangeCollection<AcceptanceDetails> QuatezoAlternateDrawSinglesAcceptanceList { set => BindableLayout.SetItemsSource(QUATEZOAlternatesDrawView, value); }
        public event EventHandler<FilterItemArgs> SingleFilterSelectedTapped;
        public event EventHandler PlayerNameSortTapped;
        public event EventHandler RankSortTapped;
        void OnFilterSelectedTapped(object sender, FilterItemArgs e)
        {
            // The sender passed on is the original child, not this template.
            SingleFilterSelectedTapped?.Invoke(sender, e);
        }
        void OnPlayerNameSortTapped(object sender, EventArgs e)
        {
            PlayerNameSortTapped?.Invoke(sender, e);
        }
        void OnRankSortTapped(object sender, EventArgs e)
        {
            RankSortTapped?.Invoke(sender, e);
        }
    }
}
