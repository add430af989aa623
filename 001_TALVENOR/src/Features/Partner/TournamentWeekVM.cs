/*
 * View model for one week's entries: it holds a bindable collection of FindPartnerVM items, the
 * week's date and a display string.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Common;
using System;

namespace TALVENOR.Features.Partner
{
    public class TournamentWeekVM : BaseVM
    {
        #region Props

        private ObservableRangeCollection<FindPartnerVM> _tournaments;
        public ObservableRangeCollection<FindPartnerVM> Tournaments
        {
            get
            {
                return _tournaments;
            }
            set
            {
                _tournaments = value;
                // This fires only when the whole collection is replaced, not when items change
                // inside it.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike the other properties, setting this calls no OnPropertyChanged.
        /// </summary>
        public DateTime ForWeek { get; set; }

        string _dateOfWeekDisplay;
        public string DateOfWeekDisplay
        {
            get { return _dateOfWeekDisplay; }
            set
            {
                _dateOfWeekDisplay = value;
                OnPropertyChanged();
            }
        }

        #endregion Props
    }
}
