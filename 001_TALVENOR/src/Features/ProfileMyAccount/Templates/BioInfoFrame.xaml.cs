/*
 * Profile card that edits a player's bio through properties that read and write named XAML entries
 * and filter controls directly, so the card keeps no state of its own. Callers fill the item
 * sources and selections, and later call IsValidate before using the values. IsValidate runs every
 * required-field check through three helpers and shows an error label for each failure.
 * Text-changed and tap handlers hide the city, residence and birthplace-country labels again once
 * the user edits those fields.
 */
using TALVENOR.Features.Localization;
using TALVENOR.Models;
using TALVENOR.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfileMyAccount.Templates
{
	public partial class BioInfoFrame : Controls.CardFrame
	{
		/// <summary>
		/// InitializeComponent must run before any property is touched, because every property
		/// dereferences a control it creates.
		/// </summary>
		public BioInfoFrame()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each property passes straight through to its control, so a read returns whatever is
		/// typed or selected at that moment.
		/// </summary>
		public string BirthplaceCity
		{
			get => BirthplaceCityEntry.Text;
			set => BirthplaceCityEntry.Text = value;
		}

		public QUATEZOCheckMenuItem BirthplaceCountry
		{
			get => BirthplaceCountryFiterControl.SelectedItem;
			set => BirthplaceCountryFiterControl.SelectedItem = value;
		}

		public ObservableRangeCollection<QUATEZOCheckMenuItem> BioCountryItems
		{
			get => BirthplaceCountryFiterControl.ItemsSource;
			set => BirthplaceCountryFiterControl.ItemsSource = value;
		}

		public ObservableRangeCollection<QUATEZOCheckMenuItem> PlayHandItems
		{
			get => PlayHandFilterControl.ItemsSource;
			set => PlayHandFilterControl.ItemsSource = value;
		}

		public QUATEZOCheckMenuItem PlayHand
		{
			get => PlayHandFilterControl.SelectedItem;
			set => PlayHandFilterControl.SelectedItem = value;
		}

		public string Residence
		{
			get => ResidenceEntry.Text;
			set => ResidenceEntry.Text = value;
		}

		public ObservableRangeCollection<QUATEZOCheckMenuItem> BackHandItems
		{
			get => BackHandFilterControl.ItemsSource;
			set => BackHandFilterControl.ItemsSource = value;
		}

		public QUATEZOCheckMenuItem BackHand
		{
			get => BackHandFilterControl.SelectedItem;
			set => BackHandFilterControl.SelectedItem = value;
		}

		/// <summary>
		/// Height is kept as raw text; IsValidate parses it, so input like "180cm" or "1.8" fails
		/// the check.
		/// </summary>
		public string PlayerHeight
		{
			get => PlayerHeightEntry.Text;
			set => PlayerHeightEntry.Text = value;
		}

		public ObservableRangeCollection<QUATEZOCheckMenuItem> HeightUnitItems
		{
			get => HeightUnitFilterControl.ItemsSource;
			set => HeightUnitFilterControl.ItemsSource = value;
		}

		public QUATEZOCheckMenuItem HeightUnits
		{
			get => HeightUnitFilterControl.SelectedItem;
			set => HeightUnitFilterControl.SelectedItem = value;
		}

		public string PlayerWeight
		{
			get => PlayerWeightEntry.Text;
			set => PlayerWeightEntry.Text = value;
		}

		public ObservableRangeCollection<QUATEZOCheckMenuItem> WeightUnitItems
		{
			get => WeightUnitFilterControl.ItemsSource;
			set => WeightUnitFilterControl.ItemsSource = value;
		}

		public QUATEZOCheckMenuItem WeightUnits
		{
			get => WeightUnitFilterControl.SelectedItem;
			set => WeightUnitFilterControl.SelectedItem = value;
		}

		public ObservableRangeCollection<QUATEZOCheckMenuItem> EducationItems
		{
			get => EducationFilterControl.ItemsSource;
			set => EducationFilterControl.ItemsSource = value;
		}

		public QUATEZOCheckMenuItem Education
		{
			get => EducationFilterControl.SelectedItem;
			set => EducationFilterControl.SelectedItem = value;
		}

		/// <summary>
		/// Spouse, children count and coach are never checked by IsValidate and may stay empty.
		/// </summary>
		public string SpouseName
		{
			get => SpouseNameEntry.Text;
			set => SpouseNameEntry.Text = value;
		}

		public string ChildrenNumber
		{
			get => noOfChildrenEntry.Text;
			set => noOfChildrenEntry.Text = value;
		}

		public string Coach
		{
			get => CoachEntry.Text;
			set => CoachEntry.Text = value;
		}

		/// <summary>
		/// Checks do not stop at the first failure, so all failing fields show their labels
		/// together; the method only ever sets labels visible and never hides them.
		/// </summary>
		public bool IsValidate()
		{
			bool IsValid = true;

			if (string.IsNullOrEmpty(BirthplaceCity))
			{
				BirthplaceCityErrorLbl.IsVisible = true;
				IsValid = false;
			}

			// The helper returns true for a usable selection, so the negation catches a missing
			// one.
			if (!IsNullCountry(BirthplaceCountry))
			{
				BirthplaceCountryErrorLbl.IsVisible = true;
				IsValid = false;
			}

			if (!IsNullQUATEZOCheckItem(PlayHand))
			{
				PlayHandErrorLbl.IsVisible = true;
				IsValid = false;
			}

			if (!IsNullQUATEZOCheckItem(HeightUnits))
			{
				HeightUnitErrorLabel.IsVisible = true;
				IsValid = false;
			}

			if (!IsNullQUATEZOCheckItem(WeightUnits))
			{
				WeightUnitErrorLabel.IsVisible = true;
				IsValid = false;
			}

			if (!IsIntNull(PlayerHeight))
			{
				PlayerHeightErrorLabel.IsVisible = true;
				IsValid = false;
			}

			if (!IsIntNull(PlayerWeight))
			{
				PlayerWeightErrorLabel.IsVisible = true;
				IsValid = false;
			}

			if (string.IsNullOrEmpty(Residence))
			{
				ResidenceErrorLbl.IsVisible = true;
				IsValid = false;
			}

			return IsValid;
		}

		/// <summary>
		/// True only when an item exists and its Id is not -1; an item with Id -1 counts as no
		/// selection.
		/// </summary>
		public bool IsNullCountry(QUATEZOCheckMenuItem selectedCountry)
		{
			return selectedCountry != null && selectedCountry.Id != -1;
		}

		private bool IsNullQUATEZOCheckItem(QUATEZOCheckMenuItem checkMenuItem)
		{
			// True when an item exists and its Title differs from the localized SelectText,
			// compared ignoring case; a title equal to SelectText in any casing counts as
			// unselected.
			return !(checkMenuItem is null) && (string.Compare(checkMenuItem.Title, Features.Localization.Resources.SelectText, ignoreCase: true) != 0);
		}

		/// <summary>
		/// True only for text that parses as an int above zero: "72" passes, while "0", "-5", ""
		/// and null all fail, since TryParse returns false for null.
		/// </summary>
		private bool IsIntNull(string intValue)
		{
			if (int.TryParse(intValue, out var intVal) && intVal > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Hides the error as soon as the user edits, without waiting for the next validation.
		/// </summary>
		private void OnResidenceTextChanged(object sender, TextChangedEventArgs e)
		{
			ResidenceErrorLbl.IsVisible = false;
		}

		private void OnCityTextChanged(object sender, TextChangedEventArgs e)
		{
			BirthplaceCityErrorLbl.IsVisible = false;
		}

		private void OnBirthplaceCountryFilterSelectedTapped(object sender, Controls.FilterItemArgs e)
		{
			BirthplaceCountryErrorLbl.IsVisible = false;
		}
	}
}
