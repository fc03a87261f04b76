/*
 * Searches flight status by departure and arrival airport and opens a tabbed result page when the
 * first segment of the first route on yesterday, today or tomorrow holds flights. Two layers
 * describe each airport. The string properties are what validation checks, and the Airport objects
 * supply the codes that go into the request. The button handler runs connectivity, validation, the
 * service call and the response checks in order, and each failing step ends with a message. The
 * constructor accepts an airport service or builds a default one from the microservice URL.
 */
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.FlightStatus
{
    public class FlightStatusByRouteViewModel : BaseViewModel
    {
        #region Private Member

        private IFlightStatusService flightStatusService;
        IAirportService _iAirportService;

        #endregion

        #region Properties

        private string _departureAirport;
        private string _arrivalAirport;

        private Shared.Airport _departureAirportObj;
        private Shared.Airport _arrivalAirportObj;


        /// <summary>
        /// No validation attributes sit on the Airport objects; only the DepartureAirport and
        /// ArrivalAirport strings are checked, while the request reads AirportCode from these
        /// objects.
        /// </summary>
        public Shared.Airport DepartureAirportObj
        {
            get => _departureAirportObj;
            set
            {
                SetPropertyChanged(ref _departureAirportObj, value);
            }
        }
        public Shared.Airport ArrivalAirportObj
        {
            get => _arrivalAirportObj;
            set
            {
                SetPropertyChanged(ref _arrivalAirportObj, value);
            }
        }

        /// <summary>
        /// Required makes an empty or null departure text a validation error that stops the search
        /// before any request.
        /// </summary>
        [Display(Name = "From", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "DepartureAirportIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string DepartureAirport
        {
            get { return _departureAirport; }
            set
            {
                SetPropertyChanged(ref _departureAirport, value);
                ValidateProperty(value);
            }
        }

        [Display(Name = "To", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "ArrivalAirportIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string ArrivalAirport
        {
            get { return _arrivalAirport; }
            set
            {
                SetPropertyChanged(ref _arrivalAirport, value);
                ValidateProperty(value);
            }
        }

        #endregion

        #region Commands

        public ICommand FlightStatusByRouteButtonClickedCommand { get; private set; }
        /// <summary>
        /// The parameterless constructor passes null, so the default AirportService over the
        /// microservice URL is used.
        /// </summary>
        public FlightStatusByRouteViewModel() : this(null) { }
        public FlightStatusByRouteViewModel(IAirportService iAirportService)
        {
            // The handler is async void and the lambda does not await it, so Execute returns right
            // away and the handler's own try/catch is the only place its exceptions are handled.
            FlightStatusByRouteButtonClickedCommand = new Command(() => FlightStatusByRouteButton_Clicked());
            IApiFlightStatusService iApiFlightStatusService = new ApiFlightStatusService(null);
            this.flightStatusService = new FlightStatusService(iApiFlightStatusService);
            IApiService apiService = new ApiService(Keys.MicroServiceUrl);
            // A supplied airport service wins; only null falls back to a new AirportService.
            _iAirportService = iAirportService ?? new AirportService(apiService);


        }
        #endregion

        #region EventHandlers

        public async void FlightStatusByRouteButton_Clicked()
        {
            try
            {
                // The offline check runs before validation, so no field errors appear while there
                // is no connection.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                // Failed validation scrolls to the first invalid field and returns before any
                // request is built.
                Validate();
                if (HasErrors)
                {
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }


                FinalFlightStatusByRouteResponse result;
                using (new HUD())
                {
                    // Both airport codes come from the selected Airport objects, not from the
                    // validated text properties.
                    result = await flightStatusService.FlightStatusByRouteAsync(Priority.UserInitiated, new FlightStatusByRouteReq { OrigCode = DepartureAirportObj.AirportCode, DestCode = ArrivalAirportObj.AirportCode }, "Bearer OAUTH-TOKEN");
                }

                if (result != null)
                {
                    if (result.StatusAPI != null)
                    {
                        // Either "OK" or "SUCCESS", in any case, counts as success here.
                        if (String.Equals(result.StatusAPI, "OK", StringComparison.OrdinalIgnoreCase) || String.Equals(result.StatusAPI, "SUCCESS", StringComparison.OrdinalIgnoreCase))
                        {
                            // Only the first route and its first segment are checked for each day:
                            // if today's first segment has 0 flights and its second has 3, this
                            // day counts as empty unless yesterday or tomorrow passes.
                            if ((result?.TodayFlightStatusResponse?.RouteFlightStatusResponses?.FirstOrDefault()?.SegmentFlightStatusResponses?.FirstOrDefault()?.flights?.Count > 0)
                            || (result?.TomorrowFlightStatusResponse?.RouteFlightStatusResponses?.FirstOrDefault()?.SegmentFlightStatusResponses?.FirstOrDefault()?.flights?.Count > 0)
                            || (result?.YesterdayFlightStatusResponse?.RouteFlightStatusResponses?.FirstOrDefault()?.SegmentFlightStatusResponses?.FirstOrDefault()?.flights?.Count > 0))
                            {
                                // The route search fills the first three constructor arguments
                                // with both airports and the result, and leaves the flight-number
                                // arguments null.
                                var page = new FlightStatusResultTabbedPage(DepartureAirportObj, ArrivalAirportObj, result, null, null);
                                await PageService.GetPageServiceInstance.OnPushAsync(page);
                            }
                            else
                            {
                                Resources.ThereIsNoAvailableFlight.ToToast(ToastNotificationType.Error);
                            }
                        }
                        else
                        {
                            // A non-success status shows the message text returned with the
                            // response.
                            AppUserFreindlyMessage.StatusNotOkMessage(result.MessageAPI);
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }
                else
                {
                    AppUserFreindlyMessage.NullValueMessage();
                }
            }
            catch (Exception ex)
            {
                // Failures anywhere in the chain, including navigation, are logged with this
                // type's full name, and the user gets no message here.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// Asks for confirmation first; only Yes pops the navigation stack back to the root page,
        /// and any error is logged.
        /// </summary>
        async Task CloseButton_Clicked()
        {
            try
            {
                var result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YouWillBeRedirectedToHomePage, Resources.Yes, Resources.No);
                if (result)
                    await PageService.GetPageServiceInstance.OnPopToRoot();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        #endregion
    }
}
