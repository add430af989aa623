using TALVENOR.Features.Localization;
using TALVENOR.Models;
using TALVENOR.Utils;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[DesignTimeVisible(true)]
	public partial class FilterControl : ContentView
	{
		public FilterControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Titles of 20 characters or more are rejected, and so is null, since a null length never
		/// compares below 20.
		/// </summary>
		private static readonly BindableProperty PopupTitleProperty = BindableProperty.Create(
			propertyName: nameof(PopupTitle),
			returnType: typeof(string),
			declaringType: typeof(string),
			defaultBindingMode: BindingMode.TwoWay,
			validateValue: (bindable, value) => { return ((string)value)?.Length < 20; });

		private static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
			propertyName: nameof(ItemsSource),
			returnType: typeof(ObservableRangeCollection<QUATEZOCheckMenuItem>),
			declaringType: typeof(ObservableRangeCollection<QUATEZOCheckMenuItem>),
			defaultValue: new ObservableRangeCollection<QUATEZOCheckMenuItem>(),
			defaultBindingMode: BindingMode.TwoWay,
			propertyChanged: ItemSourcePropertyChanged
		);

		protected override void OnPropertyChanged(string propertyName)
		{
			 // When CanInvoke returns true for this change, the base notification is skipped.
			 if (CanInvoke(propertyName, nameof(PopupTitle), PopupTitle, OnUpdatePageTitle))
				return;

			base.OnPropertyChanged(propertyName);
		}

		private void OnUpdatePageTitle()
		{
			if(string.IsNullOrEmpty(PopupTitle))
			{
				PopTitle = string.Empty;
				return;
			}

			// Titles over 22 characters collapse to their first character plus an ellipsis, so a
			// 25-character title starting with T shows as "T...".
			if(PopupTitle.Length > 22)
				PopTitle = $"{PopupTitle[0]}...";
			else
				PopTitle = PopupTitle;
		}
	
		public string PopupTitle
		{
			get => (string)GetValue(PopupTitleProperty);
			set => SetValue(PopupTitleProperty, value);
		}

		public ObservableRangeCollection<QUATEZOCheckMenuItem> ItemsSource
		{
			get => (ObservableRangeCollection<QUATEZOCheckMenuItem>)GetValue(ItemsSourceProperty);
			set => SetValue(ItemsSourceProperty, value);
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
		}
	}
}
