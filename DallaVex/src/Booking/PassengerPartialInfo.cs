/*
 * Holds a bindable summary of one passenger slot: type, display text, name, id and two entry-state
 * flags. Every setter passes its backing field by ref to the base class's SetPropertyChanged, so
 * bound views see each change. The constructor fills five of the seven values.
 */
using DallaVex.Shared;

namespace DallaVex.Booking {

    public class PassengerPartialInfo : BaseViewModel {
        private string _passengerType;
        private string _passengerTypeDisplay;
        private string _passengerName;
        private bool _isPassengerInfoEntered;
        private int _passengerId;
        private bool _isThisTheFirstPassenger;
        private bool _isPassengerNotEntered;

        public bool IsThisTheFirstPassenger {
            get => _isThisTheFirstPassenger;
            set => SetPropertyChanged (ref _isThisTheFirstPassenger, value);
        }

        public bool IsPassengerNotEntered {
            get => _isPassengerNotEntered;
            set => SetPropertyChanged (ref _isPassengerNotEntered, value);
        }

        public string PassengerType {
            get => _passengerType;
            set => SetPropertyChanged (ref _passengerType, value);
        }

        public string PassengerTypeDisplay {
            get => _passengerTypeDisplay;
            set => SetPropertyChanged (ref _passengerTypeDisplay, value);
        }

        /// <summary>
        /// The constructor never sets this, so it stays 0 until assigned; PassengerTypeDisplay
        /// likewise stays null.
        /// </summary>
        public int PassengerId {
            get => _passengerId;
            set => SetPropertyChanged (ref _passengerId, value);
        }

        public string PassengerName {
            get => _passengerName;
            set => SetPropertyChanged (ref _passengerName, value);
        }

        public bool IsPassengerInfoEntered {
            get => _isPassengerInfoEntered;
            set => SetPropertyChanged (ref _isPassengerInfoEntered, value);
        }

        /// <summary>
        /// Assigns through the properties rather than the fields, so the setter path runs for each
        /// value. IsPassengerInfoEntered and IsPassengerNotEntered come in as separate arguments,
        /// and nothing here derives one from the other.
        /// </summary>
        public PassengerPartialInfo (string passengerType, string passengerName, bool isInfoEntered, bool isThisTheFirstPassenger, bool isPassengerNotEntered) {
            PassengerType = passengerType;
            PassengerName = passengerName;
            IsPassengerInfoEntered = isInfoEntered;
            IsThisTheFirstPassenger = isThisTheFirstPassenger;
            IsPassengerNotEntered = isPassengerNotEntered;
        }
    }
}
