/*
 * Code-behind for a Grid control that exposes event text, an event date and three visibility flags
 * as bindable properties, plus a command for event selection. A button click handler forwards the
 * grid's current BindingContext to that command. The properties hold values only; this code adds
 * no change callbacks or validation.
 */
using System;
using System.Windows.Input;
using TALVENOR.Converters;
using FFImageLoading.Transformations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class EventSummaryGrid : Grid
	{
		public EventSummaryGrid ()
		{
			// Builds the child elements declared in the paired XAML; named elements do not exist
			// until this runs.
			InitializeComponent ();
		}

		/// <summary>
		/// Registered with no default value, so the command is null until something binds or
		/// assigns it.
		/// </summary>
		public static readonly BindableProperty EventSelectedCommandProperty = BindableProperty
		                                                                       .Create(
			                                                                       nameof(EventSelectedCommand),
			                                                                       typeof(ICommand), typeof(EventSummaryGrid));

		public ICommand EventSelectedCommand
		{
			get => (ICommand)GetValue(EventSelectedCommandProperty);
			set => SetValue(EventSelectedCommandProperty, value);
		}

		private void EventButton_OnClicked(object sender, EventArgs args)
		{
			// Uses the grid's BindingContext as the command parameter, not the sender, so the
			// command gets the data item the grid is showing. If no command is set, the
			// null-conditional call makes the click do nothing.
			EventSelectedCommand?.Execute(BindingContext);
		}

		/// <summary>
		/// Defaults to an empty string, so readers get "" rather than null when nothing is bound.
		/// </summary>
		public static readonly BindableProperty EventDetailsProperty =
			BindableProperty.Create(nameof(EventDetails), typeof(string),
			                        typeof(EventSummaryGrid), string.Empty);

		public string EventDetails
		{
			get => (string)GetValue(EventDetailsProperty);
			set => SetValue(EventDetailsProperty, value);
		}

		public static readonly BindableProperty EventButtonTextProperty =
			BindableProperty.Create(nameof(EventButtonText), typeof(string),
			                        typeof(EventSummaryGrid), string.Empty);


		public string EventButtonText
		{
			get => (string)GetValue(EventButtonTextProperty);
			set => SetValue(EventButtonTextProperty, value);
		}


		/// <summary>
		/// This flag and the two below it all default to false until a binding or caller sets them.
		/// </summary>
		public static readonly BindableProperty IsEventCutOffVisibleProperty =
			BindableProperty.Create(nameof(IsEventCutOffVisible), typeof(bool),
			                        typeof(EventSummaryGrid), false);


		public bool IsEventCutOffVisible
		{
			get => (bool)GetValue(IsEventCutOffVisibleProperty);
			set => SetValue(IsEventCutOffVisibleProperty, value);
		}

		public static readonly BindableProperty IsEventDetailsVisibleProperty =
			BindableProperty.Create(nameof(IsEventDetailsVisible), typeof(bool),
			                        typeof(EventSummaryGrid), false);

		public bool IsEventDetailsVisible
		{
			get => (bool)GetValue(IsEventDetailsVisibleProperty);
			set => SetValue(IsEventDetailsVisibleProperty, value);
		}

		public static readonly BindableProperty IsEventButtonVisibleProperty =
			BindableProperty.Create(nameof(IsEventButtonVisible), typeof(bool),
			                        typeof(EventSummaryGrid), false);

		public bool IsEventButtonVisible
		{
			get => (bool)GetValue(IsEventButtonVisibleProperty);
			set => SetValue(IsEventButtonVisibleProperty, value);
		}


		/// <summary>
		/// Typed as string rather than DateTime, so any date formatting must happen before the
		/// value is assigned.
		/// </summary>
		public static readonly BindableProperty EventDateProperty =
			BindableProperty.Create(nameof(EventDate), typeof(string),
			                        typeof(EventSummaryGrid), string.Empty);


		public string EventDate
		{
			get => (string)GetValue(EventDateProperty);
			set => SetValue(EventDateProperty, value);
		}
	}
}
