/*
 * Exposes the text of two phone entries and requires the first to be filled in; a failed check
 * shows an error label, which editing the first phone hides again.
 */
using TALVENOR.Features.Localization;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfileMyAccount.Templates
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PhoneInfoFrame
	{
		public PhoneInfoFrame()
		{
			InitializeComponent();
			Phone1ErrorLabel.Text = Localization.Resources.Phone1EmptyMsg;
		}

		public string Phone1
		{
			get => Phone1Entry.Text;
			set => Phone1Entry.Text = value;
		}

		public string Phone2
		{
			get => Phone2Entry.Text;
			set => Phone2Entry.Text = value;
		}

		void OnPhone1NameTextChanged(Object sender, TextChangedEventArgs e)
		{
			Phone1ErrorLabel.IsVisible = false;
		}

		/// <summary>
		/// Only Phone1 is checked; null or empty text shows the error and returns false, while
		/// Phone2 may stay blank.
		/// </summary>
		public bool IsValidate()
        {
			if (string.IsNullOrEmpty(Phone1))
			{
				Phone1ErrorLabel.IsVisible = true;
				return false;
			}
			return true;
		}
	}
}
