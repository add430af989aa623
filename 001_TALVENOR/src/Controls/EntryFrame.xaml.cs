/*
 * A card control that turns its child controls' interactions into one command and several public
 * events. Each switch handler runs ItemSelectedCommand with the card's BindingContext, but only
 * when that context is the model type the switch expects. Filter and search taps are re-raised as
 * this control's events with the original sender and arguments. The bool and command properties
 * store their values in bindable properties through GetValue and SetValue, so they can be
 * data-bound.
 */
using TALVENOR.Features.Entries.Models;
using TALVENOR.Features.Withdrawals.Models;
using Autofac;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EntryFrame : CardFrame
	{
		public EntryFrame()
		{
			// Builds the control's content from its XAML, so it must run before any element it
			// defines can raise the handlers below.
			InitializeComponent();
		}

		#region Commands

		/// <summary>
		/// The filter events pass FilterItemArgs typed as EventArgs, so subscribers must cast to
		/// read them.
		/// </summary>
		public event EventHandler FilterControlChoiceTapped;
		public event EventHandler FilterControlEventTapped;
		public event EventHandler FilterControlWithTapped;
		public event EventHandler PartnerSearchTapped;
		public event EventHandler PartnerSearchClearTapped;

		/// <summary>
		/// Receives the bound model when a switch toggles; if it is null, toggles do nothing.
		/// </summary>
		public ICommand ItemSelectedCommand
		{
			get => (ICommand)GetValue(ItemSelectedCommandProperty);
			set => SetValue(ItemSelectedCommandProperty, value);
		}

		#endregion

		#region Properties

		public bool IsDoublesOnsite
		{
			get => (bool)GetValue(IsDoublesOnsiteProperty);
			set => SetValue(IsDoublesOnsiteProperty, value);
		}

		public bool HideConfirmReceiptControls
		{
			get => (bool)GetValue(HideConfirmReceiptControlsProperty);
			set => SetValue(HideConfirmReceiptControlsProperty, value);
		}

		public bool ShowWithdrawalSpecificControl
		{
			get => (bool)GetValue(ShowWithdrawalSpecificControlProperty);
			set => SetValue(ShowWithdrawalSpecificControlProperty, value);
		}

		public bool IsMandatoryEvent
		{
			get => (bool)GetValue(IsMandatoryEventProperty);
			set => SetValue(IsMandatoryEventProperty, value);
		}

		public bool IsEventCutOffVisible
		{
			get => (bool)GetValue(IsEventCutOffVisibleProperty);
			set => SetValue(IsEventCutOffVisibleProperty, value);
		}

		public bool IsMainDrawOnlyToggleVisible
		{
			get => (bool)GetValue(IsMainDrawOnlyToggleVisibleProperty);
			set => SetValue(IsMainDrawOnlyToggleVisibleProperty, value);
		}
		#endregion

		private void WithdrawOption_Toggled(object sender, ToggledEventArgs e)
		{
			if (sender is Switch)
			{
				// Any other BindingContext type is ignored, and the new switch value in e is never
				// passed on.
				if (this.BindingContext is WithdrawalEventDetail withdrawal)
				{
					ItemSelectedCommand?.Execute(withdrawal);
				}
			}
		}

		private void ProtectedRankingOption_Toggled(object sender, ToggledEventArgs e)
		{
			if (sender is Switch)
			{
				if (this.BindingContext is EntryDetail entry)
				{
					ItemSelectedCommand?.Execute(entry);
				}
			}
		}

		private void MainDrawOnlyOption_Toggled(object sender, ToggledEventArgs e)
		{
			if (sender is Switch)
			{
				// This and the protected-ranking switch pass the same EntryDetail, so the command
				// cannot tell from its argument which switch fired.
				if (this.BindingContext is EntryDetail entry)
				{
					ItemSelectedCommand?.Execute(entry);
				}
			}
		}

		private void FilterControl_FilterTapped(object sender, FilterItemArgs e)
		{
			// The sender stays the inner filter control, not this frame.
			FilterControlChoiceTapped?.Invoke(sender, e);
		}

		private void FilterControl_FilterEntryTapped(object sender, FilterItemArgs e)
		{
			FilterControlEventTapped?.Invoke(sender, e);
		}

		private void FilterControl_FilterWithInTapped(object sender, FilterItemArgs e)
		{
			FilterControlWithTapped?.Invoke(sender, e);
		}

		private void EntrySearchControl_SearchTapped(object sender, EventArgs e)
		{
			PartnerSearchTapped?.Invoke(sender, e);
		}

		private void EntrySearchControl_ClearSearchTapped(object sender, EventArgs e)
		{
			PartnerSearchClearTapped?.Invoke(sender, e);
		}
	}
}
