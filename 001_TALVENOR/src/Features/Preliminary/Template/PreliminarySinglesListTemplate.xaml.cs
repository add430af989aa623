/*
 * Shows preliminary singles results under two filter pickers, one for event type and one for
 * tournament. The owning page pushes data in through properties: filter item lists, selected
 * items, visibility flags and a response object that fills the detail frame and the result list.
 * Taps on either picker come back out as this view's own events.
 */
using TALVENOR.Controls;
using static TALVENOR.Features.Localization.Resources;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Preliminary.Template
{
    public partial class PreliminarySinglesListTemplate : ContentView
    {
        public PreliminarySinglesListTemplate()
        {
            InitializeComponent();
            // Both titles are upper-cased resource strings, set after InitializeComponent because
            // the named controls exist only after it runs.
            EventFilterControl.Title = TourText.ToUpper();
            TournamentFilterControl.Title = SelectATournament.ToUpper();
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> QUATEZOEventTypeFilterItems
        {
            get => EventFilterControl.ItemsSource;
            set
            {
                EventFilterControl.ItemsSource = value;
                // Any assignment makes the event filter visible, even a null or empty collection.
                this.EventFilterControl.IsVisible = true;
            }
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> QUATEZOTournamentSinglesFilterItems
        {
            get => TournamentFilterControl.ItemsSource;
            set
            {
                TournamentFilterControl.ItemsSource = value;
                this.TournamentFilterControl.IsVisible = true;
            }
        }

        public event EventHandler<FilterItemArgs> TournamentFilterSelectedTapped;
        public event EventHandler<FilterItemArgs> EventTypeFilterSelectedTapped;

        public QUATEZOCheckMenuItem TournamentSinglesFilterSelectedItem
        {
            get => TournamentFilterControl.SelectedItem;
            set => TournamentFilterControl.SelectedItem = value;
        }
        public QUATEZOCheckMenuItem EventTypeFilterSelectedItem
        {
            get => EventFilterControl.SelectedItem;
            set => EventFilterControl.SelectedItem = value;
        }

        public bool IsPreliminarySinglesEventSelected
        {
            set
            {
                // One flag drives both the detail frame and the sub-stack, so they always appear
                // or hide together.
                this.EventDetailFrame.IsVisible = this.MainSubStack.IsVisible = value;
            }
        }

        public bool ShowTournamentFilter
        {
            set
            {
                // Assign after QUATEZOTournamentSinglesFilterItems, because that setter forces the
                // filter visible.
                this.TournamentFilterControl.IsVisible = value;
            }
        }

        public Features.Preliminary.Models.PreliminaryResponse PreliminaryDetails
        {
            set
            {
                this.EventDetailFrame.SetPreliminaryInfo(value, MatchType.Singles);
                // Binds the list stack to the response's rows, so each entry renders through the
                // stack's item template.
                BindableLayout.SetItemsSource(this.PreliminaryListStack, value.PreliminaryList);
                // The card frame and its label show only when the list is non-null with at least
                // one row, so an empty result hides both.
                QuatezoTxtLbl.IsVisible = PreliminaryCardFrame.IsVisible = value.PreliminaryList != null && value.PreliminaryList.Any();
            }
        }

        void OnTournamentFilterSelectedTapped(object sender, FilterItemArgs e)
        {
            // Passes on the inner control's sender, not this view, and raises nothing when no
            // handler is attached.
            TournamentFilterSelectedTapped?.Invoke(sender, e);
        }

        void OnEventTypeFilterSelectedTapped(object sender, FilterItemArgs e)
        {
            EventTypeFilterSelectedTapped?.Invoke(sender, e);
        }
    }
}
