/*
 * Acts as a Xamarin.Forms view for doubles acceptance, combining a filter control, a draw
 * breakdown frame and two bindable layouts for main-draw and alternate entries. The owner pushes
 * data in through write-only properties that forward straight to the child controls. Filter taps
 * are re-raised as DoubleFilterSelectedTapped so the owner can respond and supply new lists.
 */
using System;
using System.Collections.Generic;
using TALVENOR.Controls;
using TALVENOR.Features.Localization;
using TALVENOR.Models;
using TALVENOR.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Acceptance.Templates
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcceptanceDoublesListTemplate : ContentView
    {

        public AcceptanceDoublesListTemplate()
        {
            InitializeComponent();
            // DoubleFilterControl only exists after InitializeComponent loads the XAML, so the
            // title must be set after that call.
            DoubleFilterControl.Title = TALVENOR.Features.Localization.Resources.FilterPopupTitle;
        }

        public event EventHandler<FilterItemArgs> DoubleFilterSelectedTapped;

        private void OnFilterSelectedTapped(object sender, FilterItemArgs e)
        {
            // The null-conditional call skips raising when nothing has subscribed, and the
            // original sender is passed on unchanged.
            DoubleFilterSelectedTapped?.Invoke(sender, e);
        }

        #region Public Properties
        public ObservableRangeCollection<QUATEZOCheckMenuItem> QuatezoDoublesFilterEventsItems
        {
            set
            {
                // Assigning items also shows the message label and the filter, and nothing in this
                // class hides them again.
                DoubleFilterControl.ItemsSource = value;
                MsgLabel.IsVisible = true;
                DoubleFilterControl.IsVisible = true;
            }
        }

        public QUATEZOCheckMenuItem DoublesFilterSelectedItem
        {
            get
            {
                return DoubleFilterControl.SelectedItem;
            }
            set
            {
                DoubleFilterControl.SelectedItem = value;
            }
        }

        public bool IsDoublesEventSelected
        {
            set
            {
                // The value passes straight through, so false hides the whole sub-stack.
                MainSubStack.IsVisible = value;
            }
        }

        public AcceptanceListResponse AcceptanceListDoublesResponseData
        {
            set
            {
                DrawBreakdownFrame.SetAcceptanceListDoublesResponseData(value);
            }
        }

        public Event AcceptanceDoublesSelectedEvent
        {
            set
            {
                DrawBreakdownFrame.AcceptanceDoublesSelectedEvent = value;
            }
        }

        public List<AcceptanceDetails> QuatezoMainDrawDoublesAcceptanceList
        {
            set
            {
                // A plain List raises no change notifications, so later edits to it stay off
                // screen until a new list is assigned.
                BindableLayout.SetItemsSource(QUATEZODoublesMainDrawView, value);
            }
        }

        public List<AcceptanceDetails> QuatezoAlternateDrawDoublesAcceptanceList
        {
            set
            {
                BindableLayout.SetItemsSource(QUATEZODoublesAlternatesDrawView, value);
            }
        }

        #endregion
    }
}
