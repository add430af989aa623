/*
 * Wraps a grouped tournament calendar list, a filter control and a PDF icon behind properties, and
 * re-raises their UI events to the host. Assigning data through the setters also makes the
 * matching views visible. Each handler passes the original sender and arguments on unchanged.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TALVENOR.Features.Tournament;

using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TALVENOR.Utils;
using TALVENOR.Models;

namespace TALVENOR.Features.Tournament.Templates
{
	public partial class CalendarViewTemplate : ContentView
	{
		public ListView CalenderListView =>
			this.FindByName<ListView>("CalendarView");

		/// <summary>
		/// Getter casts the list's ItemsSource back, so it only works while that source is a list
		/// of this grouped type.
		/// </summary>
		public List<GroupedList<string, Tournament>> CalendarGrouped
		{
			get => (List<GroupedList<string, Tournament>>)CalendarView.ItemsSource;
			set
			{
				// The data is assigned and both the list and grid are shown, even when the value
				// is null or empty.
				CalendarView.ItemsSource = value;
				CalendarView.IsVisible = true;
				CalendarGrid.IsVisible = true;
			}
		}

		/// <summary>
		/// Write-only: assigning the menu items also reveals the filter control.
		/// </summary>
		public ObservableRangeCollection<QUATEZOCheckMenuItem> QUATEZOFilterMenuItemLinks
		{
			set
			{
				FilterControlName.ItemsSource = value;
				FilterControlName.IsVisible = true;
			}
		}

		public QUATEZOCheckMenuItem FilterSelectedItem
		{
			set { FilterControlName.SelectedItem = value; }
			get { return FilterControlName.SelectedItem; }

		}

		/// <summary>
		/// Reads and writes the PDF icon's visibility directly, with no separate stored flag.
		/// </summary>
		public bool IsPDFCalenderAvailable
		{
			get => this.PDFIcon.IsVisible;
			set
			{
				this.PDFIcon.IsVisible = value;
			}
		}

		public CalendarViewTemplate()
		{
			InitializeComponent();
		}

		public event EventHandler OnDetailSheetTapped;
		void TournamentCalendarFrame_OnDetailSheetTappped(object sender, EventArgs e)
		{
			OnDetailSheetTapped(sender, e);
		}

		public event EventHandler OnPDFIconTapped;
		void OnPDFTapped(object sender, EventArgs e)
		{
			OnPDFIconTapped(sender, e);
		}

		public event EventHandler<Controls.FilterItemArgs> OnCalendarFilterTapped;
		void FilterControlName_FilterSelectedTapped(object sender, Controls.FilterItemArgs e)
		{
			OnCalendarFilterTapped(sender, e);
		}

		public event EventHandler OnRefreshingevent;
		/// <summary>
		/// Pull-to-refresh on the calendar list is forwarded to subscribers.
		/// </summary>
		void CalendarView_Refreshing(object sender, EventArgs e)
		{
			OnRefreshingevent(sender, e);
		}
	}
}
