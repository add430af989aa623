/*
 * Wraps a hotel list and a filter control in a Xamarin.Forms view and gives the hosting page
 * properties and events to work with them. Giving the list new items also shows the filter. Taps
 * on items and filters, and pull-to-refresh, are passed on to the host through public events with
 * the original sender.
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
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HotelsTemplate : ContentView
    {
        public ListView HotelsListView => HotelList;
        public TourDetails HotelInfo { get; set; }
        public List<Challenger> HotelCollection 
        { 
            // The getter casts ItemsSource back to List<Challenger>, so it works only for a source
            // of that type, such as one assigned by this setter.
            get => (List<Challenger>)HotelList.ItemsSource; 
            set 
            { 
                HotelList.ItemsSource = value;
                // Assigning items, even an empty list, makes the filter visible.
                ShowFilter = true;
            } 
        }

        /// <summary>
        /// This property can only be set. Replacing the filter items also shows the filter.
        /// </summary>
        public ObservableRangeCollection<QUATEZOCheckMenuItem> QUATEZOHotelFilterMenuItems
        {
            set
            {
                this.HotelsFilter.ItemsSource = value;
                this.HotelsFilter.IsVisible = true;
            }
        }

        public bool ShowFilter 
        { 
            set => this.HotelsFilter.IsVisible = value;
        }

        public QUATEZOCheckMenuItem HotelFilterSelectedItem
        {
            get => this.HotelsFilter.SelectedItem;
            set => this.HotelsFilter.SelectedItem = value;
        }

        public HotelsTemplate()
        {
            InitializeComponent();
        }

        public event EventHandler OnLinkTapped;
        private void QUATEZOTextImageGrid_OnItemSelectedTapped(object sender, EventArgs e)
        {
            this.OnLinkTapped.Invoke(sender, e);
        }

        public event EventHandler<FilterItemArgs> OnHotelFilterTapped;
        private void HotelsFilter_FilterSelectedTapped(object sender, FilterItemArgs e)
        {
            this.OnHotelFilterTapped.Invoke(sender, e);
        }

        public event EventHandler OnRefreshing;
        /// <summary>
        /// Pull-to-refresh on the list is passed on as OnRefreshing.
        /// </summary>
        private void HotelList_Refreshing(object sender, EventArgs e)
        {
            this.OnRefreshing.Invoke(sender, e);
        }
    }
}
