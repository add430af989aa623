/*
 * Wraps a tournament list view and two filter controls, one for events and one for years, and
 * exposes them through properties. Callers use these properties to feed items, read and set
 * selections, and toggle visibility. Events from the inner controls are re-raised as public events
 * with the original sender and arguments, so a page subscribes here instead of to the inner
 * controls.
 */
namespace TALVENOR.Features.Tournament.Templates
{
    using System;
    using System.Collections.Generic;
    using TALVENOR.Controls;
    using TALVENOR.Models;
    using TALVENOR.Utils;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailSheetTemplate :ContentView
    {
        #region Public Properties

        public ListView DetailSheetListView => this.DetailCalendarView;

        public List<Tournament> DetailListItems
        {
            // Casts the list view's ItemsSource back to a List of Tournament, so it works only
            // when a list of that type was assigned.
            get => (List<Tournament>)this.DetailCalendarView.ItemsSource;

            set
            {
                this.DetailCalendarView.ItemsSource = value;
                // Assigning any list, even an empty one, makes the list view visible, and nothing
                // here hides it again.
                this.DetailCalendarView.IsVisible = true;
            }
        }
        /// <summary>
        /// Write-only; selections are read back through EventFilterSelectedItem.
        /// </summary>
        public TALVENOR.Utils.ObservableRangeCollection<QUATEZOCheckMenuItem> QUATEZOEventFilterMenuItems { set => this.EventFilter.ItemsSource = value; }

        public TALVENOR.Models.QUATEZOCheckMenuItem EventFilterSelectedItem { get => this.EventFilter.SelectedItem; set => this.EventFilter.SelectedItem = value; }

        public TALVENOR.Utils.ObservableRangeCollection<QUATEZOCheckMenuItem> YearFilterLinks { set => this.YearFilter.ItemsSource = value; }

        public TALVENOR.Models.QUATEZOCheckMenuItem YearFilterSelectedItem { get => this.YearFilter.SelectedItem; set => this.YearFilter.SelectedItem = value; }
        
        public bool ShowEventFilter { set => this.EventFilter.IsVisible = value; }

        public bool ShowYearFilter { set => this.YearFilter.IsVisible = value; }

        #endregion

        public DetailSheetTemplate()
        {
            this.InitializeComponent();
        }
        public event EventHandler<FilterItemArgs> OnDetailEventrFilterTapped;
        /// <summary>
        /// Passes the event filter's tap on to subscribers unchanged.
        /// </summary>
        private void EventFilter_FilterSelectedTapped(object sender, FilterItemArgs e) => OnDetailEventrFilterTapped.Invoke(sender, e);

        public event EventHandler<FilterItemArgs> OnDetailYearFilterTapped;
        private void YearFilter_FilterSelectedTapped(object sender, FilterItemArgs e) => OnDetailYearFilterTapped.Invoke(sender, e);

        public event EventHandler OnDetailSheetTapped;

        private void TournamentDetailFrame_OnDetailSheetTapped(object sender, EventArgs e) => OnDetailSheetTapped.Invoke(sender, e);

        public event EventHandler OnRefreshing;
        private void DetailCalendarView_Refreshing(object sender, EventArgs e) => OnRefreshing.Invoke(sender, e);
    }
}
