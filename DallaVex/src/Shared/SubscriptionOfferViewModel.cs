/*
 * Drives a subscription-offer form. It holds the title, name, email and preferred-airport fields,
 * loads the title and airport choices, and submits the request. Each validated setter raises a
 * change notification and then validates only that property, so errors appear as the user edits.
 * The page calls GetSubscriptionTitle_Clicked to fill the pickers, and OnSubscriptionOfferCommand
 * sets the consent flag. SuscribeOffersCommand validates the whole form, requires consent, sends
 * the request, and on success shows an alert and returns to the root page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Akavache;
using Xamarin.Forms;
using DallaVex.Booking;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace DallaVex.Shared
{
    public class SubscriptionOfferViewModel : BaseViewModel
    {        
        #region Members

        /// <summary>
        /// Backs Title, which has no validation attributes; the request sends
        /// SubscriptionOfferTitle instead.
        /// </summary>
        string _title;
        string lastName;
        string firstName;
        string email;
        bool isSubscriptionOffer;
        string subscriptionOfferTitle;
        private Airport departureAirport;
        string preferdAirport;

        /// <summary>
        /// The service fields are built in the constructor rather than passed in.
        /// </summary>
        private readonly DallaVex.Booking.ITitleService titleService;
        private ISubscriptionOfferService subscriptionOfferService;
        private readonly IAirportService _iAirportService;

        #endregion

        #region Properties

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                SetPropertyChanged(nameof(Title));
                this.ValidateProperty(value, nameof(Title));
            }
        }

        /// <summary>
        /// Allows 1 to 30 characters, and the name is also checked by LetterOnly.
        /// </summary>
        [Display(Name = "FirstName_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "FirstNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(30, MinimumLength = 1, ErrorMessageResourceName = "StringLengthMustBeBetween1And30", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
                SetPropertyChanged(nameof(FirstName));
                this.ValidateProperty(value, nameof(FirstName));
            }
        }

        /// <summary>
        /// Allows 1 to 29 characters.
        /// </summary>
        [Display(Name = "LastName_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "LastNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(29, MinimumLength = 1, ErrorMessageResourceName = "StringLengthMustBeBetween1And30", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string LastName
        {
            get
            {
                return lastName;
            }
            set
            {
                lastName = value;
                SetPropertyChanged(nameof(LastName));
                this.ValidateProperty(value, nameof(LastName));
            }
        }

        [Email]
        [Display(Name = "Email_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "EmailAddressIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
                SetPropertyChanged(nameof(Email));
                this.ValidateProperty(value, nameof(Email));
            }
        }

        /// <summary>
        /// Has no validation attributes; the submit handler checks it separately, after the field
        /// validation.
        /// </summary>
        public bool IsSubscriptionOffer
        {
            get
            {
                return isSubscriptionOffer;
            }
            set
            {
                isSubscriptionOffer = value;
                SetPropertyChanged(nameof(IsSubscriptionOffer));
            }
        }


        /// <summary>
        /// Sent as TITLE in the request, and required before submitting.
        /// </summary>
        [Display(Name = "Title_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "TitleIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string SubscriptionOfferTitle
        {
            get
            {
                return subscriptionOfferTitle;
            }
            set
            {
                subscriptionOfferTitle = value;
                SetPropertyChanged(nameof(SubscriptionOfferTitle));
                this.ValidateProperty(value, nameof(SubscriptionOfferTitle));
            }
        }

        public DallaVex.Booking.Title TitleObj { get; set; }
        /// <summary>
        /// Replacing the collection through TitleList notifies bindings; items added to an existing
        /// collection notify through ObservableCollection itself.
        /// </summary>
        private ObservableCollection<DallaVex.Booking.Title> titleList { get; set; }
        public ObservableCollection<DallaVex.Booking.Title> TitleList
        {
            get
            {
                return titleList;
            }
            set
            {
                titleList = value;
                SetPropertyChanged(nameof(TitleList));
            }
        }

        private ObservableCollection<Airport> airportList { get; set; }
        public ObservableCollection<Airport> AirportList
        {
            get
            {
                return airportList;
            }
            set
            {
                airportList = value;
                SetPropertyChanged(nameof(AirportList));
            }
        }

        /// <summary>
        /// Uses the ref overload to set and notify; submission reads the PreferdAirport string, not
        /// this object.
        /// </summary>
        public Airport DepartureAirport
        {
            get { return departureAirport; }
            set { SetPropertyChanged(ref departureAirport, value); }
        }

        [Display(Name = "PreferedAirport", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "PreferedAirportRequired", ErrorMessageResourceType = typeof(Resources))]
        public string PreferdAirport
        {
            get { return preferdAirport; }
            set { preferdAirport = value;
                SetPropertyChanged(nameof(PreferdAirport));
                this.ValidateProperty(value, nameof(PreferdAirport));
            }
        }

        #endregion

        #region Ctor
        /// <summary>
        /// The airport service talks to Keys.MicroServiceUrl, while the title and subscription API
        /// services are created with null.
        /// </summary>
        public SubscriptionOfferViewModel()
        {
            var apiService = new ApiService(Keys.MicroServiceUrl);

            _iAirportService = new AirportService(apiService);

            TitleList = new ObservableCollection<DallaVex.Booking.Title>();
            titleService = new DallaVex.Booking.TitleService(new DallaVex.Booking.ApiTitleService(null));


            PrivacyPolicyCommand = new Command(() => PrivacyPolicyTapped());

            var subscriptionOfferApiService = new ApiSubscriptionOfferService(null);
            subscriptionOfferService = new SubscriptionOfferService(subscriptionOfferApiService);
            OnSubscriptionOfferCommand = new Command<string>((offerSubscription) => OnSubscriptionOffer_Clicked(offerSubscription));
            // The async lambda runs without being awaited by Command, so SuscribeOffers_Clicked
            // catches its own exceptions.
            SuscribeOffersCommand = new Command(async () => await SuscribeOffers_Clicked());
          
        }
        #endregion

        #region Navigation

        /// <summary>
        /// Nothing awaits this method, so navigation errors are logged here instead of propagating.
        /// </summary>
        async void PrivacyPolicyTapped()
        {
            try
            {
                await PageService.GetPageServiceInstance.OnPushAsync(new SubscriptionToOffersWebViewPage("https://www.airline.example/aa/privacy-policy"));
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        #endregion

        #region Taps
        /// <summary>
        /// Clears the title picker before the busy indicator appears, then loads titles and then
        /// airports one after the other. There is no try block here, so exceptions reach the
        /// caller. The HUD is still disposed on the way out. If the title call throws, AirportList
        /// keeps its previous contents.
        /// </summary>
        public async Task GetSubscriptionTitle_Clicked()
        {
            TitleList = new ObservableCollection<DallaVex.Booking.Title>();
            using (new HUD())
            {
                var titleListVAlue = await titleService.GetTitlesAsync(default, "Bearer OAUTH-TOKEN");
                if(titleListVAlue!=null)
                {
                    if (titleListVAlue?.lstTitleDetail != null)
                    {
                        if(titleListVAlue?.lstTitleDetail?.Count > 0)
                        {
                            // Each Add raises its own collection-changed event for the bound
                            // picker.
                            foreach (var title in titleListVAlue?.lstTitleDetail)
                                TitleList.Add(title);
                        }                        
                    }
                }

              
                // The list is replaced only after the title request completes, so both pickers
                // fill in sequence.
                AirportList = new ObservableCollection<Airport>();

                var airportResponse = await _iAirportService.GetAllAirportsAsync(default, "Bearer OAUTH-TOKEN");

                if (airportResponse != null && airportResponse.AirportList != null)
                {
                    if (airportResponse.AirportList?.Count > 0)
                    {
                        foreach (var airport in airportResponse.AirportList)
                            AirportList.Add(airport);
                    }
                }
            }
        }

        /// <summary>
        /// Field validation runs first, then the consent check, and only when both pass is the
        /// network call made inside the busy indicator.
        /// </summary>
        async Task SuscribeOffers_Clicked()
        {
            try
            {
                Validate();
                if (HasErrors)
                {
                    // Scrolls to the first invalid field so the user sees which input failed.
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }

                if (!IsSubscriptionOffer)
                {
                    Extensions.ToToast(Resources.PleaseCheckTheBox);
                    return;
                }

                using (new HUD())
                {
                    SubscriptionOfferRequest subscriptionOfferRequest = new SubscriptionOfferRequest()
                    {
                        FIRST_NAME = FirstName,
                        LAST_NAME = LastName,
                        EMAIL_ADDRESS_ = Email,
                        PREFERED_AIRPORT = PreferdAirport,
                        TITLE = SubscriptionOfferTitle
                    };

                    var subscriptionOfferResponse = await subscriptionOfferService?.GetSubscriptionOfferAsync(default, subscriptionOfferRequest, "Bearer OAUTH-TOKEN");

                    // Success means StatusAPI equals the name "Success" ignoring case, so
                    // "success" or "SUCCESS" both pass. A null response or any other status takes
                    // the error branch.
                    if (subscriptionOfferResponse != null && string.Equals(subscriptionOfferResponse?.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                    {
                        // StatusAPI itself is the alert title; the app returns to the root page
                        // only after the alert is dismissed.
                        await PageService.GetPageServiceInstance.OnDisplayAlertAsync(subscriptionOfferResponse.StatusAPI, Resources.YourSubscriptionHasBeenConfirmed, Resources.Ok);
                        await PageService.GetPageServiceInstance.OnPopToRoot();
                    }
                    else
                    {
                        // The server's own message is shown when present; otherwise a generic
                        // error toast is shown.
                        if (subscriptionOfferResponse?.MessageAPI != null)
                        {
                            if(subscriptionOfferResponse != null)
                                Extensions.ToToast(subscriptionOfferResponse.MessageAPI);
                        }
                        else
                            Extensions.ToToast(Resources.ErrorHasOccuredPleaseTryAgain);
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the type's full name followed by its short name as
                // the source.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }

        }




        public ICommand PrivacyPolicyCommand { get; private set; }

        public ICommand TitleCommand { get; private set; }

        public ICommand OnSubscriptionOfferCommand { get; private set; }

        public ICommand SuscribeOffersCommand { get; private set; }

        /// <summary>
        /// Only the exact, case-sensitive value "Active" sets consent; any other value, null
        /// included, clears it.
        /// </summary>
        void OnSubscriptionOffer_Clicked(string offerSubscription)
        {
            if (offerSubscription == "Active")
                IsSubscriptionOffer = true;
            else
                IsSubscriptionOffer = false;
        }
        #endregion

    }

}
