/*
 * Shows a list of challengers alongside a filter selector and exposes both controls to the page
 * that hosts this view. The page pushes data in through setters that write straight to the named
 * XAML controls, and reads back the list contents and the selected filter. Link taps, filter
 * choices and list refreshes from the child controls are re-raised as this view's own events,
 * keeping the original sender and arguments.
 */
using System;
using System.Collections.Generic;
using TALVENOR.Controls;
using TALVENOR.Models;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Tournament.Models;
using TALVENOR.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Tournament.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisasTemplate : ContentView
    {
        public ListView VisatListView => VisaListView;

        /// <summary>
        /// Write-only: it hands the items to the filter control and keeps no copy here.
        /// </summary>
        public ObservableRangeCollection<QUATEZOCheckMenuItem> VisaFilterMenuItemLinks
        {
            set
            {
                VisaFilterName.ItemsSource = value;
            }
        }

        public QUATEZOCheckMenuItem VisaFilterSelectedItem
        {
            get
            {
                return this.VisaFilterName.SelectedItem;
            }
            set
            {
                this.VisaFilterName.SelectedItem = value;
            }
        }

        /// <summary>
        /// The getter casts whatever the list holds, so it throws if ItemsSource was set elsewhere
        /// to anything other than a List&lt;Challenger&gt;.
        /// </summary>
        public List<Challenger> VisaCollection
        {
            get
            {
                return (List<Challenger>)VisaListView.ItemsSource;
            }
            set
            {
                VisaListView.ItemsSource = value;
            }
        }

        /// <summary>
        /// Plain storage; nothing in this view reads it.
        /// </summary>
        public TourDetails VisaInfo { get; set; }
        public bool ShowFilter
        {
            set
            {
                this.VisaFilterName.IsVisible = value;
            }
        }

        public VisasTemplate()
        {
            InitializeComponent();
        }

        public event EventHandler OnLinkTapped;
        private void QUATEZOTextImageGrid_OnItemSelectedTapped(object sender, EventArgs e)
        {
            OnLinkTapped.Invoke(sender, e);
        }

        public event EventHandler<FilterItemArgs> OnFilterTapped;
        private void VisaFilterName_FilterSelectedTapped(object sender, FilterItemArgs e)
        {
            OnFilterTapped.Invoke(sender, e);
        }

        public event EventHandler OnRefreshing;
        private void VisaListView_Refreshing(object sender, EventArgs e)
        {
            OnRefreshing.Invoke(sender, e);
        }
    }
}
