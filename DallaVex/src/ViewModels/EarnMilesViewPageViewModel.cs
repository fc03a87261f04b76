/*
 * Holds the bindable state for the miles results page: route codes and their colours, trip and
 * mode flags, a title, and one list each for earn and spend results. Every settable property
 * except the two page titles raises change notification with its own name. The constructor fills
 * both lists with empty collections, so bindings start with no items instead of null.
 */
using DallaVex.Shared;
using Fusillade;
using Xamarin.Forms;
using System.Collections.ObjectModel;

namespace DallaVex.ViewModels
{
    public class EarnMilesViewPageViewModel:BaseViewModel
    {
        private bool isRoundTrip;
        private bool isOneWay;
        private bool isSpendMiles;
        private bool isEarnMiles;
        private string departureAirportCode;
        private string arrivalAirportCode;
        /// <summary>
        /// These colours are System.Drawing.Color, unlike the Xamarin.Forms Color used by the
        /// calculator view model.
        /// </summary>
        private System.Drawing.Color departureAirportCodeColor;
        private System.Drawing.Color arrivalAirportCodeColor;
        private bool isEarnMilse;
        private string milesCalculatorsTitle;
        /// <summary>
        /// IsEarnMilse has its own field and notification, separate from IsEarnMiles; setting one
        /// does not change the other.
        /// </summary>
        public bool IsEarnMilse 
        {
            get => isEarnMilse;
            set
            {
                isEarnMilse = value;
                SetPropertyChanged("IsEarnMilse");
            }
      }
        public string MilesCalculatorsTitle
        {
            get => milesCalculatorsTitle;
            set
            {
                milesCalculatorsTitle = value;
                SetPropertyChanged("MilesCalculatorsTitle");
            }
        }

        public string DepartureAirportCode
        {
            get { return departureAirportCode; }
            set
            {
                departureAirportCode = value;
                SetPropertyChanged("DepartureAirportCode");
            }
        }
        public string ArrivalAirportCode
        {
            get { return arrivalAirportCode; }
            set
            {
                arrivalAirportCode = value;
                SetPropertyChanged("ArrivalAirportCode");
            }
        }

        /// <summary>
        /// IsRoundTripWay and IsOneWay are independent flags; nothing here keeps them opposite.
        /// </summary>
        public bool IsRoundTripWay
        {
            get => isRoundTrip;
            set
            {
                isRoundTrip = value;
                SetPropertyChanged("IsRoundTripWay");
            }
        }
        public bool IsOneWay
        {
            get => isOneWay;
            set
            {
                isOneWay = value;
                SetPropertyChanged("IsOneWay");
            }
        }

        public System.Drawing.Color DepartureAirportCodeColor
        {
            get { return departureAirportCodeColor; }
            set
            {
                departureAirportCodeColor = value;
                SetPropertyChanged("DepartureAirportCodeColor");
            }
        }
        public System.Drawing.Color ArrivalAirportCodeColor
        {
            get { return arrivalAirportCodeColor; }
            set
            {
                arrivalAirportCodeColor = value;
                SetPropertyChanged("ArrivalAirportCodeColor");
            }
        }

        public bool IsSpendMiles
        {
            get => isSpendMiles;
            set
            {
                isSpendMiles = value;
                SetPropertyChanged("IsSpendMiles");
            }
        }
        public bool IsEarnMiles
        {
            get => isEarnMiles;
            set
            {
                isEarnMiles = value;
                SetPropertyChanged("IsEarnMiles");
            }
        }

        /// <summary>
        /// Both lists start empty so the page can bind before any results are assigned; the titles
        /// are fixed text, not resource lookups.
        /// </summary>
        public EarnMilesViewPageViewModel()
        {
            EarnmilesList = new ObservableCollection<EarnMilesResponse>();
            EarnMilesPageTitle = "EarnMiles";
            SpendMilesPageTitle = "SpendMiles";
            SpendMilesList = new ObservableCollection<SpendMilesResponse>();
        }

        /// <summary>
        /// Plain auto-properties: a change after binding raises no notification.
        /// </summary>
        public string EarnMilesPageTitle
        {
            get;set;
        }
        public string SpendMilesPageTitle
        {
            get; set;
        }
        /// <summary>
        /// Assigning a new collection notifies the binding; adding items to the current one
        /// notifies through the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<EarnMilesResponse> EarnmilesList
        {
            get { return earnmilesList; }
            set
            {
                earnmilesList = value;
                SetPropertyChanged("EarnmilesList");
            }
        }
        private ObservableCollection<EarnMilesResponse> earnmilesList;

        public ObservableCollection<SpendMilesResponse> SpendMilesList
        {
            get { return spendmilesList; }
            set
            {
                spendmilesList = value;
                SetPropertyChanged("SpendMilesList");
            }
        }

        private ObservableCollection<SpendMilesResponse> spendmilesList;

    }
}
