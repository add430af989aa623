/*
 * Wraps the XAML cut-off list and its tour-type and year filters so a page can feed them data and
 * listen to them without touching the controls. Assigning a list or filter links shows that
 * control. Filter taps and pull-to-refresh are passed on to the page through this view's public
 * events.
 */
using TALVENOR.Controls;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Tournament.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CutOffTemplate : ContentView
    {

        public ListView CutOffsListView
        {
            get => this.FindByName<ListView>("CutOffView");
        }
        public List<GroupedList<string, TournamentCutOff>> CutOffGrouped
        {
            // The cast only holds if ItemsSource was set through this setter or left null; any
            // other collection type makes it throw.
            get { return (List<GroupedList<string, TournamentCutOff>>)this.CutOffView.ItemsSource; }
            set
            {
                this.CutOffView.ItemsSource = value;
                // The list becomes visible only once it is assigned, even when the value is null.
                this.CutOffView.IsVisible = true;
            }
        }

        /// <summary>
        /// Write-only: the page supplies the options here and reads the choice back through
        /// FilterSelectedItem.
        /// </summary>
        public ObservableRangeCollection<QUATEZOCheckMenuItem> QUATEZOFilterMenuItemLinks
        {
            set
            {
                this.TourTypefilter.ItemsSource = value;
                this.TourTypefilter.IsVisible = true;
            }
        }
        public QUATEZOCheckMenuItem FilterSelectedItem
        {
            get { return this.TourTypefilter.SelectedItem; }
            set { this.TourTypefilter.SelectedItem = value; }
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> YearFilterLinks
        {
            set
            {
                this.YearFilter.ItemsSource = value;
                this.YearFilter.IsVisible = true;
            }
        }
        public QUATEZOCheckMenuItem YearFilterSelectedItem
        {
            get { return this.YearFilter.SelectedItem; }
            set { this.YearFilter.SelectedItem = value; }
        }
        public CutOffTemplate()
        {
            InitializeComponent();
        }

        #region controls event handler

        /// <summary>
        /// The filter control is passed on as sender, and a handler must be attached before a tap,
        /// since it is called directly.
        /// </summary>
        public event EventHandler<FilterItemArgs> OnCutOffEventFilterTapped;
        void TourTypefilter_FilterSelectedTapped(object sender, FilterItemArgs e)
        {
            OnCutOffEventFilterTapped(sender, e);

        }

        public event EventHandler<FilterItemArgs> OnCutOffYearFilterTapped;
        void YearFilter_FilterSelectedTapped(object sender, FilterItemArgs e)
        {
            OnCutOffYearFilterTapped(sender, e);
        }

        public event EventHandler OnRefreshing;

        void CutOffView_Refreshing(object sender, EventArgs e)
        {
            OnRefreshing.Invoke(sender, e);

        }
        #endregion

    }
}
