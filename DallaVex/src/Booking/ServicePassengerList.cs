/*
 * A bindable row for one passenger in the airport services list. Every setter stores its value and
 * then raises a change notification under the property's name. AirportServicesPaxListViewModel
 * always sets IsServiceSelected and IsServiceNotSelected as opposites, though this class does not
 * enforce that.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class ServicePassengerList : BaseViewModel
    {
        private string _fullName;
        private bool _isServiceSelected;
        private bool _isServiceNotSelected;
        private bool _showSegment;
        private string originDesitnation;
        private string flightNumber;
        public string FullName
        {
            get => _fullName; set
            {
                _fullName = value;
                SetPropertyChanged(nameof(FullName));
            }
        }
        public bool IsServiceSelected
        {
            get => _isServiceSelected;
            set
            {
                _isServiceSelected = value;
                SetPropertyChanged(nameof(IsServiceSelected));
            }
        }
        public bool IsServiceNotSelected
        {
            get => _isServiceNotSelected;
            set
            {
                _isServiceNotSelected = value;
                SetPropertyChanged(nameof(IsServiceNotSelected));
            }
        }
       /// <summary>
       /// True only on the first passenger row of each service segment, as set by PrepareViewModel.
       /// </summary>
       public bool ShowSegment
        {
            get => _showSegment;
            set
            {
                _showSegment = value;
                SetPropertyChanged(nameof(ShowSegment));
            }
        }
        /// <summary>
        /// Holds "ORG - DST", and the value is compared as a string when earlier selections are
        /// matched.
        /// </summary>
        public string OriginDesitnation
        {
            get => originDesitnation;
            set
            {
                originDesitnation = value;
                SetPropertyChanged(nameof(OriginDesitnation));
            }
        }
        /// <summary>
        /// Used with FullName to match rows against request entries and earlier selections.
        /// </summary>
        public string FlightNumber
        {
            get => flightNumber;
            set
            {
                flightNumber = value;
                SetPropertyChanged(nameof(FlightNumber));
            }
        }
        
    }
}
