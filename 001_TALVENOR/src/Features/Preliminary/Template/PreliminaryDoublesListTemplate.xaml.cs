/*
 * Shows a doubles preliminary view made of a tournament filter control, an event detail frame and
 * a bindable stack of preliminary entries. Setting the preliminary response fills the detail frame
 * and the list, and records whether the list has any entries. The event-selected flag reads that
 * record when it is set, so the list frame only appears if the response was assigned first. Filter
 * taps are passed on through the public event.
 */
using System;
using System.Linq;
using TALVENOR.Controls;
using TALVENOR.Features.Preliminary.Models;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Preliminary.Template
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreliminaryDoublesListTemplate : ContentView
    {
        /// <summary>
        /// Written by the info setter and read by the selection setter to decide whether the list
        /// frame is shown.
        /// </summary>
        private bool hasPreliminaryList;
        
        public PreliminaryDoublesListTemplate()
        {
            InitializeComponent();
            TournamentFilterControl.Title = Localization.Resources.SelectATournament.ToUpper();
        }
        
        public ObservableRangeCollection<QUATEZOCheckMenuItem> QUATEZOTournamentDoublesFilterItems
        {
            get => TournamentFilterControl.ItemsSource;
            set
            {
                TournamentFilterControl.ItemsSource = value;
                // Giving the control a source also makes it visible.
                TournamentFilterControl.IsVisible = true;
            }
        }
        
        public QUATEZOCheckMenuItem TournamentDoublesFilterSelectedItem
        {
            get => TournamentFilterControl.SelectedItem;
            set => TournamentFilterControl.SelectedItem = value;
        }
        
        public bool IsPreliminaryDoublesEventSelected
        {
            set
            {
                EventDetailFrame.IsVisible = value;
                // For example, selecting an event whose list is empty shows the detail frame but
                // keeps the list frame hidden.
                PreliminaryListFrame.IsVisible = value && hasPreliminaryList;
            }
        }
        
        public PreliminaryResponse PreliminaryDoubleInfo
        {
            set
            {
                EventDetailFrame.SetPreliminaryInfo(value, MatchType.Doubles);
                BindableLayout.SetItemsSource(PreliminaryDoublesStack, value.PreliminaryList);
                // A null list and an empty list both count as having no entries.
                hasPreliminaryList = value.PreliminaryList != null && value.PreliminaryList.Any();
                PreliminaryListHeaderTemplate.IsVisible = MainSubGrid.IsVisible =  hasPreliminaryList;
            }
        }
        
        public event EventHandler<FilterItemArgs> TournamentFilterSelectedTapped;

        private void OnTournamentFilterSelectedTapped(object sender, FilterItemArgs e)
        {
            // Passes on the original sender, and does nothing when no handler is attached.
            TournamentFilterSelectedTapped?.Invoke(sender, e);
        }
    }
}
