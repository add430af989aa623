/*
 * A Xamarin.Forms view for a singles entry form: two lists of entry details bound through
 * BindableLayout to two stacks, deadline and count labels, a filter control, and submit and cancel
 * buttons. Its properties read and write named child controls from the XAML directly, keeping no
 * state of their own apart from the filter items field. Handlers wired in the XAML re-raise child
 * control and button events as public events, passing on the original sender and args.
 * InitializeComponent must run before any property is used, because every property reaches into
 * those child controls.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Entries.Models;
using TALVENOR.Features.Entries.Templates;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Entries.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SinglesEntryTemplate : ContentView
    {
        public event EventHandler EntrySinglesTabItemSelected;
        public event EventHandler FilterSelectedTapped;
        public event EventHandler BtnCancelTapped;
        public event EventHandler BtnSubmitTapped;

        public event EventHandler FilterControlChoiceSelectedTapped;
        public event EventHandler FilterControlEventSelectedTapped;
        public event EventHandler FilterControlWithSelectedTapped;

        /// <summary>
        /// Holds the list last passed to the QuatezoSinglesFilterEventsItems setter. Writing to
        /// this field directly skips that setter, so the filter is neither shown nor rebound.
        /// </summary>
        public ObservableRangeCollection<QUATEZOCheckMenuItem> _QuatezoSinglesFilterEventsItems;


        public SinglesEntryTemplate()
        {
            InitializeComponent();
            // This runs after InitializeComponent because filter only exists once the XAML is
            // loaded; the localized title is upper-cased.
            FilterPopupTitle = Features.Localization.Resources.SelectDeadlineDateText.ToUpper();
        }
        public List<EntryDetail> EntrySinglesQUATEZOEventsDetails
        {
            // Because of the `as` cast, this returns null whenever the items source is not a
            // List<EntryDetail>.
            get => BindableLayout.GetItemsSource(singleStack) as List<EntryDetail>;
            set => BindableLayout.SetItemsSource(singleStack, value);
        }

        public QUATEZOCheckMenuItem SinglesFilterSelectedItem
        {
            get => filter.SelectedItem;
            set => filter.SelectedItem = value;
        }
        public string FilterPopupTitle
        {
            get => filter.Title;
            set => filter.Title = value;
        }

        /// <summary>
        /// Assigning here replaces the field that every other member forwards to; the setter does
        /// not touch the layout.
        /// </summary>
        public FilterControl filterControl
        {
            get { return filter; }
            set { filter = value; }
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> QuatezoSinglesFilterEventsItems
        {
            get => _QuatezoSinglesFilterEventsItems;
            // Each set makes the filter visible, even when the new list is null or empty.
            set
            {
                _QuatezoSinglesFilterEventsItems = value;
                filter.IsVisible = true;
                filter.ItemsSource = value;
            }
        }

        /// <summary>
        /// Write-only: true hides singleGrid, and false shows it again.
        /// </summary>
        public bool IsBusy { set => singleGrid.IsVisible = !value; }

        /// <summary>
        /// A later set of QuatezoSinglesFilterEventsItems makes the filter visible again and
        /// overrides this value.
        /// </summary>
        public bool ShowControl { set => filter.IsVisible = value; }

        public bool IsEntryDataVisible
        {
            set
            {                
                // The chained assignment gives all eight controls the same visibility. The filter
                // is not among them, so its visibility stays under ShowControl and the items
                // setter.
                DueLabel.IsVisible =                
                EntryDeadlineDate.IsVisible =
                QUATEZOTournamentsLabel.IsVisible =
                singleStack.IsVisible =
                QUATEZOQualifyingChallengerLabel.IsVisible =
                stackEntrySingles.IsVisible =
                btnSubmit.IsVisible =
                btnCancel.IsVisible = value;
            }

        }

        public string DeadlineDateMessage
        {
            get => EntryDeadlineDate.Text;
            set => EntryDeadlineDate.Text = value;
        }
        /// <summary>
        /// The deadline is stored in DueLabel's DeadlineDateTime rather than in a field here.
        /// </summary>
        public DateTime SinglesDeadlineDate
        {
            get => DueLabel.DeadlineDateTime;
            set => DueLabel.DeadlineDateTime = value;
        }
        public string QUATEZOSinglesTournamentsCountMsg
        {
            get => QUATEZOTournamentsLabel.Text;
            set => QUATEZOTournamentsLabel.Text = value;
        }

        public string QUATEZOSinglesQualifyChallengerTournamentsCountMsg
        {
            get => QUATEZOQualifyingChallengerLabel.Text;
            set => QUATEZOQualifyingChallengerLabel.Text = value;
        }

        /// <summary>
        /// Write-only; reading the note back means reading lblConfirmDetailedMsg.
        /// </summary>
        public string EntryNote
        {
            set => lblConfirmDetailedMsg.Text = value;
        }

        public List<EntryDetail> EntrySinglesQUATEZOQualifyChallengerEventsDetails
        {
            get => BindableLayout.GetItemsSource(stackEntrySingles) as List<EntryDetail>;
            set => BindableLayout.SetItemsSource(stackEntrySingles, value);
        }


        /// <summary>
        /// FilterItemArgs is passed on typed as EventArgs, so subscribers must cast e to read the
        /// chosen item.
        /// </summary>
        private void filter_FilterSelectedTapped(object sender, FilterItemArgs e)
            => FilterSelectedTapped?.Invoke(sender, e);

        private void btnCancel_Clicked(object sender, EventArgs e)
            => BtnCancelTapped?.Invoke(sender, e);

        private void btnSubmit_Clicked(object sender, EventArgs e)
            => BtnSubmitTapped?.Invoke(sender, e);

        /// <summary>
        /// The null-conditional invoke means that, with no subscribers, a tap does nothing.
        /// </summary>
        private void EntryFrame_FilterControlChoiceSelectedTapped(object sender, EventArgs e)
            => FilterControlChoiceSelectedTapped?.Invoke(sender, e);

        private void EntryFrame_FilterControlEventSelectedTapped(object sender, EventArgs e)
            => FilterControlEventSelectedTapped?.Invoke(sender, e);

        /// <summary>
        /// The handler name ends in WithTapped, but it raises FilterControlWithSelectedTapped.
        /// </summary>
        private void EntryFrame_FilterControlWithTapped(object sender, EventArgs e)
            => FilterControlWithSelectedTapped?.Invoke(sender, e);

        public event EventHandler OnDeadlineDateapped;

        /// <summary>
        /// Forwards the filter's deadline tap with its sender unchanged, so subscribers see the
        /// filter control as the source.
        /// </summary>
        private void filter_OnDeadlineDateapped(object sender, EventArgs e) => OnDeadlineDateapped?.Invoke(sender, e);

        public event EventHandler OnTournamentNameTapped;

        private void filter_OnTournamentNameTapped(object sender, EventArgs e) => OnTournamentNameTapped?.Invoke(sender, e);
    }
}
