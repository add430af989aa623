/*
 * Wraps a transport list view and a filter control defined in XAML, passing its property values
 * straight through to those controls instead of keeping its own copies. Taps on the filter
 * control, taps on the text-image grid and pull-to-refresh on the list are each re-raised as this
 * view's own events.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Tournament.Models;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Tournament.Templates
{
    public partial class TransportationTemplate : ContentView
    {
        public ListView TransportsListView => TransportListView;

        public List<Challenger> TransportCollection
        {
            // The cast works only while the list view's source is a List<Challenger>, as it is
            // after this property's setter has assigned it.
            get => (List<Challenger>)TransportListView.ItemsSource;
            set => TransportListView.ItemsSource = value;
        }


        /// <summary>
        /// Assigning a collection replaces the filter control's whole item source.
        /// </summary>
        public ObservableRangeCollection<QUATEZOCheckMenuItem> TransportFilterMenuItemLinks { set => FilterControlName.ItemsSource = value; }
        public QUATEZOCheckMenuItem TransportFilterSelectedItem { get => FilterControlName.SelectedItem; set => FilterControlName.SelectedItem = value; }

        public bool ShowTransportation { set => FilterControlName.IsVisible = value; }
        public TourDetails TransportationInfo { get; set; }

        public TransportationTemplate()
        {
            InitializeComponent();
        }

        public event EventHandler<FilterItemArgs> OnFilterTapped;
        /// <summary>
        /// The sender and arguments are passed on unchanged, so subscribers see the control that
        /// raised the tap.
        /// </summary>
        private void FilterControl_FilterSelectedTapped(object sender, FilterItemArgs e) => OnFilterTapped(sender, e);

        public event EventHandler OnLinkTapped;
        private void QUATEZOTextImageGrid_OnItemSelectedTapped(object sender, EventArgs e) => OnLinkTapped(sender, e);

        public event EventHandler OnRefreshing;
        private void TransportListView_Refreshing(object sender, EventArgs e) => OnRefreshing(sender, e);
    }
}
