/*
 * Holds bindable state for one passenger in the check-in flow: name, seat choice and status, line
 * number, seat list, check-box text and colour, checked-in flag and frequent flyer data. Most
 * setters pass the value and its backing field through BaseViewModel's SetPropertyChanged.
 * FrequentFlyer and PassengerId are plain auto-properties that skip it.
 */
using System.Collections.Generic;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade {
    public class PassengerViewModel : BaseViewModel {
        private string _fullName;
        public string FullName {
            get => _fullName;
            set => SetPropertyChanged(ref _fullName, value);
        }

        private bool _isSeatAssigned;
        /// <summary>
        /// Reads and writes _isSeatAssigned; the property and the field have different names but
        /// hold the same flag.
        /// </summary>
        public bool IsUserSelectSeat {
            get => _isSeatAssigned;
            set => SetPropertyChanged(ref _isSeatAssigned, value);
        }

        private string _seatStatus;
        public string SeatStatus {
            get => _seatStatus;
            set => SetPropertyChanged(ref _seatStatus, value);
        }

        private string _lineNumber;
        public string LineNumber {
            get => _lineNumber;
            set => SetPropertyChanged(ref _lineNumber, value);
        }

        private List<SeatInfo> _seatList;
        /// <summary>
        /// Only replacing the whole list goes through SetPropertyChanged; adding to or removing
        /// from the existing List&lt;SeatInfo&gt; does not.
        /// </summary>
        public List<SeatInfo> SeatList {
            get => _seatList;
            set => SetPropertyChanged(ref _seatList, value);
        }

        public LoyaltyAccount FrequentFlyer { get; set; }

        public string PassengerId { get; set; }

        int passengerIndex;
        public int PassengerIndex {
            get => passengerIndex;
            set => SetPropertyChanged(ref passengerIndex, value);
        }

        private bool canAddFrequentFlyerNumber;
        public bool CanAddFrequentFlyerNumber {
            get => canAddFrequentFlyerNumber;
            set => SetPropertyChanged(ref canAddFrequentFlyerNumber, value);
        }

        private bool _isCheckedin = false;
        public bool IsCheckedIn {
            get => _isCheckedin;
            set => SetPropertyChanged(ref _isCheckedin, value);
        }

        /// <summary>
        /// Starts SeatList empty and FrequentFlyer as a new LoyaltyAccount, so callers do not find
        /// them null unless they are later set to null.
        /// </summary>
        public PassengerViewModel() {
            this.SeatList = new List<SeatInfo>();
            FrequentFlyer = new LoyaltyAccount();
        }

        private string _checkBoxText;
        public string CheckBoxText {
            get => _checkBoxText;
            set => SetPropertyChanged(ref _checkBoxText, value);
        }

        private Color _checkBoxColor;
        public Color CheckBoxColor {
            get => _checkBoxColor;
            set => SetPropertyChanged(ref _checkBoxColor, value);
        }
    }
}
