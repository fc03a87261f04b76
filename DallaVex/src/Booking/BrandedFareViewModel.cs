/*
 * Holds the bindable display state of one branded fare option and reports each change through
 * INotifyPropertyChanged so bound views can refresh. Every property setter goes through the
 * generic SetPropertyChanged. That method hands the current PropertyChanged delegate, this
 * instance, the backing field by reference and the caller's property name to
 * BaseNotify.SetProperty, and returns that helper's bool. The two award-search setters also raise
 * their own name directly when the helper returns false, so they have a second notification path.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class BrandedFareViewModel : INotifyPropertyChanged
    {
        #region Public Events
        /// <summary>
        /// Both helpers read this delegate only at the moment of a change, so a handler attached
        /// later hears only later changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        private string _brandName;
        private bool _isSeatAvailable;
        private string _price;
        private string _currency;
        private bool _isSeatSold;
        private string _earnMilesDescription;
        private int _brandHashCode;
        private string _itineraryId;
        /// <summary>
        /// The award flag and its negated twin are stored separately, and nothing here keeps one
        /// the inverse of the other, so callers must set both.
        /// </summary>
        private bool _isAwardSearch;
        private bool _isNotAwardSearch;

        public string ItineraryId
        {
            get { return _itineraryId; }
            set
            {
                // CallerMemberName makes the compiler pass "ItineraryId" here, so each setter of
                // this shape notifies under its own property name without a string literal.
                SetPropertyChanged(ref _itineraryId, value);
            }
        }
        public int BrandHashCode
        {
            get { return _brandHashCode; }
            set
            {
                SetPropertyChanged(ref _brandHashCode, value);
            }
        }
        /// <summary>
        /// Gets or sets the name of the Branded Fare.
        /// </summary>
        public string BrandName
        {
            get { return _brandName; }
            set
            {
                SetPropertyChanged(ref _brandName, value);
            }
        }
        /// <summary>
        /// Gets or sets the price of the Branded Fare.
        /// </summary>
        public string Price
        {
            // Price and Currency are plain strings stored as given; nothing in this class parses,
            // validates or combines them.
            get { return _price; }
            set
            {
                SetPropertyChanged(ref _price, value);
            }
        }
        /// <summary>
        /// Gets or sets the currency of the price.
        /// </summary>
        public string Currency
        {
            get { return _currency; }
            set
            {
                SetPropertyChanged(ref _currency, value);
            }
        }
        /// <summary>
        /// gets or sets the description point of earning miles.
        /// </summary>
        public string EarnMilesDescription
        {
            get { return _earnMilesDescription; }
            set
            {
                SetPropertyChanged(ref _earnMilesDescription, value);
            }
        }
        /// <summary>
        /// Gets or sets the property whether the brannded fare is sold or not.
        /// </summary>
        public bool IsSeatSold
        {
            get { return _isSeatSold; }
            set
            {
                SetPropertyChanged(ref _isSeatSold, value);
            }
        }
        /// <summary>
        /// Gets or sets the availablity of the brannded fare.
        /// </summary>
        public bool IsSeatAvailable
        {
            get { return _isSeatAvailable; }
            set
            {
                SetPropertyChanged(ref _isSeatAvailable, value);
            }
        }

        public bool IsAwardSearch
        {
            get { return _isAwardSearch; }
            set
            {
                // When the helper returns false, the name is raised directly instead, so listeners
                // of IsAwardSearch get an event on either branch and the return value never
                // suppresses it.
                if (!SetPropertyChanged(ref _isAwardSearch, value))
                {
                    this.SetPropertyChanged("IsAwardSearch");
                }
            }
        }

        public bool IsNotAwardSearch
        {
            get { return _isNotAwardSearch; }
            set
            {
                if (!SetPropertyChanged(ref _isNotAwardSearch, value))
                {
                    this.SetPropertyChanged("IsNotAwardSearch");
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged for an explicit name without touching any field; with no
        /// subscribers, the null-conditional call does nothing.
        /// </summary>
        internal void SetPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns the helper's result unchanged; the award setters use it to decide whether to
        /// raise the event themselves.
        /// </summary>
        internal bool SetPropertyChanged<T>(ref T currentValue, T newValue, [CallerMemberName] string propertyName = "")
        {
            return BaseNotify.SetProperty<T>(this.PropertyChanged, this, ref currentValue, newValue, propertyName);
        }
    }
}
