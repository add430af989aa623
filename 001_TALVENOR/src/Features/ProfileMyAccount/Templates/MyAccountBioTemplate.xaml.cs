/*
 * Wraps a bio editing frame in a reusable view and passes each bio field straight through to that
 * inner frame, so the frame alone holds the values. Callers set the option lists (countries,
 * hands, units, education) and the selected items, read edited values back through the same
 * properties, check BioValidateAll before saving, and listen for the CancelTapped and SaveTapped
 * events raised from the view's cancel and save handlers.
 */
using TALVENOR.Models;
using TALVENOR.Utils;
using Xamarin.Forms;

namespace TALVENOR.Features.ProfileMyAccount.Templates
{
    public partial class MyAccountBioTemplate : ContentView
    {

        public MyAccountBioTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only switch: one chained assignment shows or hides the frame, its info label and
        /// both buttons together, so these four elements always share the same visibility.
        /// </summary>
        public bool HasBioInfo
        {
            set
            {
                BioFrame.IsVisible = BioInfoTextLbl.IsVisible = CancelBtn.IsVisible = SaveBtn.IsVisible = value;
            }
        }

        /// <summary>
        /// This and every property below have no backing field; a get or set reads or writes the
        /// matching BioFrame property, so this view keeps no copy of its own.
        /// </summary>
        public string BirthplaceCity
        {
            get { return BioFrame.BirthplaceCity; }
            set { BioFrame.BirthplaceCity = value; }
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> BioCountryItems
        {
            get { return BioFrame.BioCountryItems; }
            set { BioFrame.BioCountryItems = value; }
        }


        public QUATEZOCheckMenuItem BirthplaceCountry
        {
            get { return BioFrame.BirthplaceCountry; }
            set { BioFrame.BirthplaceCountry = value; }
        }


        public ObservableRangeCollection<QUATEZOCheckMenuItem> PlayHandItems
        {
            get { return BioFrame.PlayHandItems; }
            set { BioFrame.PlayHandItems = value; }
        }

        public QUATEZOCheckMenuItem PlayHand
        {
            get { return BioFrame.PlayHand; }
            set { BioFrame.PlayHand = value; }
        }

        public string Residence
        {
            get { return BioFrame.Residence; }
            set { BioFrame.Residence = value; }
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> BackHandItems
        {
            get { return BioFrame.BackHandItems; }
            set { BioFrame.BackHandItems = value; }
        }

        public QUATEZOCheckMenuItem BackHand
        {
            get { return BioFrame.BackHand; }
            set { BioFrame.BackHand = value; }
        }



        public string PlayerHeight
        {
            get { return BioFrame.PlayerHeight; }
            set { BioFrame.PlayerHeight = value; }
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> HeightUnitItems
        {
            get { return BioFrame.HeightUnitItems; }
            set { BioFrame.HeightUnitItems = value; }
        }

        /// <summary>
        /// Maps to the frame's plural-named HeightUnits property; WeightUnit below does the same
        /// with WeightUnits.
        /// </summary>
        public QUATEZOCheckMenuItem HeightUnit
        {
            get { return BioFrame.HeightUnits; }
            set { BioFrame.HeightUnits = value; }
        }

        public string PlayerWeight
        {
            get { return BioFrame.PlayerWeight; }
            set { BioFrame.PlayerWeight = value; }
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> WeightUnitItems
        {
            get { return BioFrame.WeightUnitItems; }
            set { BioFrame.WeightUnitItems = value; }
        }

        public QUATEZOCheckMenuItem WeightUnit
        {
            get { return BioFrame.WeightUnits; }
            set { BioFrame.WeightUnits = value; }
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> EducationItems
        {
            get { return BioFrame.EducationItems; }
            set { BioFrame.EducationItems = value; }
        }

        public QUATEZOCheckMenuItem Education
        {
            get { return BioFrame.Education; }
            set { BioFrame.Education = value; }
        }

        public string SpouseName
        {
            get { return BioFrame.SpouseName; }
            set { BioFrame.SpouseName = value; }
        }

        public string ChildrenNumber
        {
            get { return BioFrame.ChildrenNumber; }
            set { BioFrame.ChildrenNumber = value; }
        }

        public string Coach
        {
            get { return BioFrame.Coach; }
            set { BioFrame.Coach = value; }
        }

        public event System.EventHandler CancelTapped;
        public event System.EventHandler SaveTapped;

        /// <summary>
        /// Passes on the original sender and event args unchanged, so handlers receive whatever the
        /// XAML event supplied rather than this view; nothing happens when no handler is attached.
        /// </summary>
        void OnCancelTapped(object sender, System.EventArgs e)
        {
            CancelTapped?.Invoke(sender, e);
        }


        /// <summary>
        /// Same relay for the save tap; this view does no saving itself, which is left to
        /// subscribers.
        /// </summary>
        void OnSaveTapped(object sender, System.EventArgs e)
        {
            SaveTapped?.Invoke(sender, e);
        }


        /// <summary>
        /// Computed on every read by calling BioFrame.IsValidate(), so the result reflects the
        /// frame's current values and nothing is cached here.
        /// </summary>
        public bool BioValidateAll
        {
            get
            {
                return BioFrame.IsValidate();
            }
        }
    }
}
