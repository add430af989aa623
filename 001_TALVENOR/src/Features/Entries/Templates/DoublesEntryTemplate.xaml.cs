/*
 * Turns taps on its XAML child controls (tab control, filter control, entry frames, submit and
 * cancel buttons) into public events on this view, and exposes properties that read or write the
 * named child controls directly. The host sets these properties to show entry data, deadlines and
 * filter choices, and subscribes to the events to react to user input. No separate fields hold
 * state: values live in the child controls and are read back from them. The constructor must
 * finish InitializeComponent before any property is used.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Entries.Models;
using TALVENOR.Models;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Entries.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DoublesEntryTemplate : ContentView
    {
        #region Events

        /// <summary>
        /// Each event is raised with the original child control as sender and its arguments passed
        /// on unchanged, so handlers can cast them back to PageTabEventArgs or FilterItemArgs where
        /// those were raised.
        /// </summary>
        public event EventHandler EntryDoulesTabItemSelected;
        public event EventHandler FilterSelectedTapped;
        public event EventHandler BtnCancelTapped;
        public event EventHandler BtnSubmitTapped;
        public event EventHandler FilterControlChoiceSelectedTapped;
        public event EventHandler FilterControlEventSelectedTapped;
        public event EventHandler FilterControlWithSelectedTapped;
        public event EventHandler PartnerSearchTapped;
        public event EventHandler PartnerSearchClearTapped;
        public event EventHandler OnDeadlineDateapped;
        public event EventHandler OnTournamentNameTapped;

        #endregion

        #region Constructors & Life Cycle Methods

        public DoublesEntryTemplate()
        {
            // Builds the named child controls; the next line writes filter.Title, which would find
            // no control if this call came later.
            InitializeComponent();

            // Sets a default title from the localization resources, upper-cased; callers can
            // replace it through FilterPopupTitle.
            FilterPopupTitle = Features.Localization.Resources.SelectDeadlineDateText.ToUpper();
        }

        #endregion

        #region Bind properties

        public bool ShowControl
        {
            set
            {
                // Write-only: the filter's visibility cannot be read back through this property.
                filter.IsVisible = value;
            }
        }

        public bool IsBusy
        {
            set
            {
                // The logic is inverted: IsBusy true hides doubleGrid, and false shows it again.
                doubleGrid.IsVisible = value == false;
            }
        }

        public bool IsEntryDataVisible
        {
            set
            {
                // The chained assignment gives all seven controls the same visibility in one step.
                DueLabel.IsVisible = EntryDeadlineDate.IsVisible = QUATEZOTournamentsLabel.IsVisible = doubleStack.IsVisible = stackEntryDoubles.IsVisible = btnSubmit.IsVisible = btnCancel.IsVisible = value;
            }
        }

        public string FilterPopupTitle
        {
            get => filter.Title;
            set => filter.Title = value;
        }

        public string DeadlineDateMessage
        {
            get => EntryDeadlineDate.Text;
            set => EntryDeadlineDate.Text = value;
        }

        public DateTime DoublesDeadlineDate
        {
            // The deadline is stored only on DueLabel, so the getter returns whatever the label
            // currently holds.
            get => DueLabel.DeadlineDateTime;
            set => DueLabel.DeadlineDateTime = value;
        }

        private void btnCancel_Clicked(object sender, EventArgs e)
        {
            // The sender passed on is the button, not this view.
            BtnCancelTapped?.Invoke(sender, e);
        }

        private void btnSubmit_Clicked(object sender, EventArgs e)
        {
            BtnSubmitTapped?.Invoke(sender, e);
        }

        public string QUATEZODoublesTournamentsCountMsg
        {
            get => QUATEZOTournamentsLabel.Text;
            set => QUATEZOTournamentsLabel.Text = value;
        }

        public string QUATEZODoublesChallengerQualifyingTournamentsCountMsg
        {
            get => QUATEZOChallengerQualifyingTournamentsLabel.Text;
            set => QUATEZOChallengerQualifyingTournamentsLabel.Text = value;
        }

        public string EntryNote
        {
            set => lblConfirmDetailedMsg.Text = value;
        }

        #endregion


        private void TabControl_ItemTapped(object sender, PageTabEventArgs e)
        {
            // PageTabEventArgs is passed on as plain EventArgs, so subscribers must cast it to
            // read the tapped tab.
            EntryDoulesTabItemSelected?.Invoke(sender, e);
        }

        private void filter_FilterSelectedTapped(object sender, FilterItemArgs e)
        {
            FilterSelectedTapped?.Invoke(sender, e);
        }

        /// <summary>
        /// QUATEZODoublesEventsDetails
        /// </summary>
        public List<EntryDetail> EntryDoublesQUATEZOEventsDetails
        {
            // The as cast returns null when no source was set or when the source is an IEnumerable
            // that is not a List<EntryDetail>.
            get => BindableLayout.GetItemsSource(doubleStack) as List<EntryDetail>;
            set => BindableLayout.SetItemsSource(doubleStack, value);
        }

        public List<EntryDetail> EntryDoublesQUATEZOQualifyChallengerEventsDetails
        {
            get => BindableLayout.GetItemsSource(stackEntryDoubles) as List<EntryDetail>;
            // Challenger-qualifying events bind to stackEntryDoubles, kept apart from the main
            // doubles list in doubleStack.
            set => BindableLayout.SetItemsSource(stackEntryDoubles, value);
        }

        public QUATEZOCheckMenuItem DoublesFilterSelectedItem
        {
            get => filter.SelectedItem;
            set => filter.SelectedItem = value;
        }

        public Utils.ObservableRangeCollection<QUATEZOCheckMenuItem> QuatezoDoublesFilterEventsItems
        {
            get => filter.ItemsSource;
            set
            {
                // Assigning items also makes the filter visible and overrides an earlier
                // ShowControl false, so set ShowControl after the items to keep the filter hidden.
                filter.IsVisible = true;
                filter.ItemsSource = value;
            }
        }

        public FilterControl filterControl
        {
            get => filter;
            // Assigning this repoints the filter field that every other property here uses, so
            // later reads and writes go to the given control.
            set => filter = value;
        }

        private void EntryFrame_FilterControlChoiceSelectedTapped(object sender, EventArgs e)
        {
            FilterControlChoiceSelectedTapped?.Invoke(sender, e);
        }

        private void EntryFrame_FilterControlEventSelectedTapped(object sender, EventArgs e)
        {
            FilterControlEventSelectedTapped?.Invoke(sender, e);
        }

        private void EntryFrame_FilterControlWithTapped(object sender, EventArgs e)
        {
            FilterControlWithSelectedTapped?.Invoke(sender, e);
        }

        private void EntryFrame_PartnerSearhClearTapped(object sender, EventArgs e)
        {
            PartnerSearchClearTapped?.Invoke(sender, e);
        }

        private void EntryFrame_PartnerSearhTapped(object sender, EventArgs e)
        {
            PartnerSearchTapped?.Invoke(sender, e);
        }

        /// tabView Select Dealine Date Popup
        private void filter_OnDeadlineDateapped(object sender, EventArgs e)
        {
            // Passes the filter's deadline-date tap on to subscribers, who open the date
            // selection.
            OnDeadlineDateapped?.Invoke(sender, e);
        }

        /// tab view Select Tourmament Name Popup
        private void filter_OnTournamentNameTapped(object sender, EventArgs e)
        {
            // Passes the filter's tournament-name tap on to subscribers.
            OnTournamentNameTapped?.Invoke(sender, e);
        }
    }
}
