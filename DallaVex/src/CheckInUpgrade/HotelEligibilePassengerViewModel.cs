/*
 * Backs a page that lists the passengers in the stored check-in hotel and e-visa result and
 * requests a hotel voucher for the booking. PrepareViewModel runs first: it loads the airport
 * list, builds the passenger names and fills the flight fields, either from
 * HotelVoucherFlightDetail or from the passengers' flight data, and can rewrite the dates into the
 * Ethiopian calendar. GetHotelVoucher_Clicked, run through OnGetHotelVouvherCommand, validates the
 * form and posts a booking request. On success it attaches airport records to each flight and
 * stores the response in the shared CheckInGlobalVariables instance and in the cache. It then
 * pushes the next page with the airport list that PrepareViewModel loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    public class HotelEligibilePassengerViewModel : BaseViewModel
    {
        private string _bookingReferenceNo;
        private string _arrivalAirportCode;
        private string _arrivalAirportName;
        private string _departureAirportCode;
        private string _departureAirportName;
        private string _DepartureDate;
        private string _ArrivalDate;
        private string _email;
        private double _listHeight;
        private ObservableCollection<string> _passengerFullName;
        /// <summary>
        /// When the page sets this before PrepareViewModel runs, its values take priority over the
        /// flight data in the stored passenger details.
        /// </summary>
        private HotelVoucherFlightDetail _hotelVoucherFlightDetail;
        private IHotelAndEvisaService _hotelAndEvisaService;
        private readonly IAirportService _iAirportService;
        private readonly IHotelAndEvisacache hotelAndEvisacache;
        /// <summary>
        /// Starts as an empty response so the click handler can read it before PrepareViewModel has
        /// replaced it with the service result; it is also passed on to the next page.
        /// </summary>
        public AirportsResponse airportResponse = new AirportsResponse();
        private string _lastName;
        /// <summary>
        /// The validation attributes are read when Validate runs in the click handler. Unlike the
        /// other fields, the setter does not call ValidateProperty, so errors here show up only on
        /// submit.
        /// </summary>
        [Display(Name = "Email_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "EmailAddressIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Email]
        public string Email
        {
            get => _email;
            set
            {
                _email = value; SetPropertyChanged();
            }

        }
        public string LastName
        {
            // A null value is returned as null, and any other value is upper-cased on read while
            // the stored value keeps its casing. The booking reference and airport code getters
            // below do the same.
            get => _lastName ==null? _lastName : _lastName.ToUpper();
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref _lastName, value);
            }
        }
        public string BookingReferenceNo
        {
            get => _bookingReferenceNo ==null? _bookingReferenceNo:_bookingReferenceNo.ToUpper();
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref _bookingReferenceNo, value);
            }
        }
        public string ArrivalAirportCode
        {
            get => _arrivalAirportCode == null?_arrivalAirportCode: _arrivalAirportCode.ToUpper();
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref _arrivalAirportCode, value);
            }
        }
        public string ArrivalAirportName
        {
            // Both branches return the stored value, so names and dates are read back unchanged.
            get => _arrivalAirportName == null? _arrivalAirportName:_arrivalAirportName;
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref _arrivalAirportName, value);
            }
        }

        public string DepartureAirportCode
        {
            get => _departureAirportCode == null? _departureAirportCode: _departureAirportCode.ToUpper();
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref _departureAirportCode, value);
            }
        }
        public string DepartureAirportName
        {
            get => _departureAirportName==null? _departureAirportName:_departureAirportName;
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref _departureAirportName, value);
            }
        }
        public string DepartureDate
        {
            get => _DepartureDate == null?_DepartureDate: _DepartureDate;
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref _DepartureDate, value);
            }
        }
        public string ArrivalDate
        {
            get => _ArrivalDate ==null? _ArrivalDate: _ArrivalDate;
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref _ArrivalDate, value);
            }
        }
        public ObservableCollection<string> PassengerFullName
        {
            get => _passengerFullName;
            set => SetPropertyChanged(ref _passengerFullName, value);
        }
        public HotelVoucherFlightDetail HotelVoucherFlightDetail
        {
            get => _hotelVoucherFlightDetail;
            set => SetPropertyChanged(ref _hotelVoucherFlightDetail,value);
        }
        public double ListHeight
        {
            get => _listHeight;
            set => SetPropertyChanged(ref _listHeight, value);
        }
        public ICommand OnGetHotelVouvherCommand { get; set; }

        public HotelEligibilePassengerViewModel()
        {
            // The async lambda awaits the handler, whose own try/catch logs any failure instead of
            // letting it escape the command.
            OnGetHotelVouvherCommand = new Command(async () => await GetHotelVoucher_Clicked());
            PassengerFullName = new ObservableCollection<string>();
            // The services and cache are created here and not passed in, so every instance of the
            // view model gets its own.
            _iAirportService = new AirportService(new ApiService(null));
            _hotelAndEvisaService = new HotelAndEvisaService(new APIHotelAndEvisaService(null));
            hotelAndEvisacache = new HotelAndEvisacache();
        }
        public async Task PrepareViewModel()
        {

            try
            {

                // Runs before the check on stored results below, so the airport list is fetched
                // even when there is nothing to show.
                airportResponse = await _iAirportService.GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                // Nothing is filled in unless a stored hotel and e-visa response exists with at
                // least one entry; only the first entry is used.
                if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.hotelAndEvisaRespose != null&& CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.hotelAndEvisaRespose?.Count > 0)
                {
                    var hotelAndeVisa = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.hotelAndEvisaRespose?.FirstOrDefault();
                    // The loop needs passengerDetails to be non-null. A null list throws here, the
                    // outer catch logs it, and no field of this view model gets set.
                    foreach (var persons in hotelAndeVisa.passengerDetails)
                    {
                        if (persons.IsHotelEligibile||persons.IsevisaEligibile)
                        {
                            // Builds names as "Prefix Last/First Middle". A missing part
                            // concatenates as an empty string, so a passenger with no prefix gets
                            // a leading space.
                            PassengerFullName.Add(persons?.PersonName?.Prefix+" "+persons?.PersonName?.Last+"/"+persons?.PersonName?.First+" "+persons?.PersonName?.Middle);
                        }
                    }
                    if (hotelAndeVisa.passengerDetails!=null)
                    {
                        // The height counts every passenger at 60 each, including the ones skipped
                        // above for not being eligible. Three passengers give 180.
                        ListHeight = hotelAndeVisa.passengerDetails.Count*60;
                    }
                    if (HotelVoucherFlightDetail != null) {
                        BookingReferenceNo = HotelVoucherFlightDetail?.PNR;
                        ArrivalAirportCode = HotelVoucherFlightDetail?.ArrivalAirportcode;
                        ArrivalAirportName = HotelVoucherFlightDetail?.ArrivalAirportName;
                        DepartureAirportCode = HotelVoucherFlightDetail?.DepartureAirportCode;
                        DepartureAirportName = HotelVoucherFlightDetail?.DepartureAirportName;
                        DepartureDate = HotelVoucherFlightDetail?.DepartureDate;
                        ArrivalDate = HotelVoucherFlightDetail?.ArrivalDate;
                    }

                    else
                    {
                        // Each pass overwrites the same properties. When the airport list is
                        // non-empty, the values left are those of the last passenger.
                        foreach (var persons in hotelAndeVisa.passengerDetails)
                        {
                            // With no airports loaded, the loop does nothing and the flight fields
                            // stay as they were.
                            if (airportResponse!=null && airportResponse?.AirportList?.Count>0)
                            {
                                // Placeholders are used when a point is missing. When a code is
                                // present but not in the list, FirstOrDefault returns null and the
                                // fields below become null.
                                var arrialairport = new Airport();
                                var departAirport = new Airport();
                                if (persons?.FlightDetail?.NextDestinationPoint!=null)
                                {
                                    arrialairport = airportResponse?.AirportList?.Where(arrialairport => arrialairport?.AirportCode == persons?.FlightDetail?.NextDestinationPoint).FirstOrDefault();
                                }

                                if (persons?.FlightDetail?.BoardingFlightPoint != null)
                                {
                                    departAirport = airportResponse?.AirportList?.Where(departAirport => departAirport?.AirportCode == persons?.FlightDetail?.BoardingFlightPoint).FirstOrDefault();

                                }
                                ArrivalAirportCode = arrialairport?.AirportCode;
                                ArrivalAirportName = arrialairport?.AirportShortName;
                                DepartureAirportCode = departAirport?.AirportCode;
                                DepartureAirportName = departAirport?.AirportShortName;
                                DepartureDate = persons?.FlightDetail?.BoardingTime;
                                // Both dates take the passenger's boarding time.
                                ArrivalDate = persons?.FlightDetail?.BoardingTime;
                            }
                        }
                    }
                    // change in calender


                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        // This inner catch only logs, so fields set above stay in place. A failure
                        // on the departure date also skips the arrival date conversion.
                        try
                        {
                            var dateTimeConverter = new EthiopianCalendarFormatter();
                            if (!string.IsNullOrEmpty(DepartureDate))
                            {
                                // The steps below turn a value shaped "dd MMM yyyy HH:mm" into
                                // "dd-MMM-yyyy-HH:mm". Index 11 is then the hyphen before the
                                // hour: a space is inserted there and the hyphen, now at index 12,
                                // is removed, giving "dd-MMM-yyyy HH:mm". A value of another shape
                                // may throw or parse wrongly.
                                var arivedDate = new StringBuilder(DepartureDate.Replace(' ', '-'));
                                arivedDate.Insert(11, ' ');
                                arivedDate.Remove(12, 1);
                                var dateTime = Convert.ToDateTime(arivedDate.ToString(), CultureInfo.InvariantCulture);
                                // Only the formatted DateTime string is kept, and it replaces the
                                // original text in the bound property.
                                var timeNew = dateTimeConverter.FormatDateTime(dateTime, dateTime.Hour, dateTime.Minute, EthiopianCalendarFormat.TT);

                                DepartureDate = timeNew.DateTime;

                            }
                            if (!string.IsNullOrEmpty(ArrivalDate))
                            {
                                var arivedDate = new StringBuilder(ArrivalDate.Replace(' ', '-'));
                                arivedDate.Insert(11, ' ');
                                arivedDate.Remove(12, 1);
                                var dateTime = Convert.ToDateTime(arivedDate.ToString(), CultureInfo.InvariantCulture);
                                var timeNew = dateTimeConverter.FormatDateTime(dateTime, dateTime.Hour, dateTime.Minute, EthiopianCalendarFormat.TT);
                                ArrivalDate = timeNew.DateTime;
                            }
                        }

                        catch (Exception ex)
                        {
                            Utility.ErrorLog(ex, this.GetType().FullName);
                        }

                    }
                }
              
            }

            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
        public async Task GetHotelVoucher_Clicked()
        {
            try
            {
                // Ignores taps while a previous request is still running.
                if (IsBusy)
                {
                    return;
                }
                // Busy marks the view model busy and HUD shows a progress overlay. Both are
                // disposed on every return path in this block, including the early returns.
                using (new Busy(this))
                using (new HUD())
                {
         
                    if (!CrossConnectivity.Current.IsConnected)
                    {

                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }
                    // Runs the attribute validation, including the required Email. When there are
                    // errors, the method returns without calling the service.
                    Validate();
                    if (HasErrors)
                    {
                        return;
                    }
                    // IsNullOrWhiteSpace already covers the other two checks. An empty or blank
                    // reference ends the method silently, with no message.
                    if (BookingReferenceNo!=null && !string.IsNullOrEmpty(BookingReferenceNo) && !string.IsNullOrWhiteSpace(BookingReferenceNo))
                    {
                        // The request always marks both hotel and e-visa eligibility as true. It
                        // reuses the lookup responses from the stored first result, which may be
                        // null if nothing was stored.
                        var hotelandeVisaRequest = new HotelandEvisaRequest {
                            pnr = BookingReferenceNo,
                            CheckInType = CheckInType.PNR,
                            IsDeviceiOS = Device.RuntimePlatform == "iOS",
                            hotelAndVisaRequestType = HotelAndVisaRequestType.BookHotelAndVisa,
                            lookUpRespones = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.hotelAndEvisaRespose?.FirstOrDefault()?.lookUpRespones,
                            Email = Email,
                            IsevisaEligibile = true,
                            IsHotelEligibile = true,
                            lastname = LastName,
                        };

                        var json = JsonConvert.SerializeObject(hotelandeVisaRequest);
                        var response = await _hotelAndEvisaService.HotelAndEvisaAsync(Priority.UserInitiated, hotelandeVisaRequest, "Bearer OAUTH-TOKEN");
                        if (response!=null)
                        {
                            // Success is a string match between StatusAPI and the name of
                            // OperationStatus.Success.
                            if (response?.StatusAPI == OperationStatus.Success.GetName())
                            {
                                if (response.passengerDetails!=null)
                                {
                                    if (response.passengerDetails?.Count>0)
                                    {
                                        // Proceeds only if at least one passenger is eligible for
                                        // a hotel or an e-visa. Every failing branch below shows
                                        // the same general error message.
                                        if (response.passengerDetails.Any(Pax => Pax?.IsevisaEligibile == true||Pax?.IsHotelEligibile==true))
                                        {
                                            response.passengerDetails.ForEach(flight => {
                                                if (flight?.FlightDetail != null)
                                                {
                                                    if (airportResponse?.AirportList != null) {
                                                        if (airportResponse?.AirportList?.Count>0)
                                                        {
                                                            // Resolves each flight's boarding and destination
                                                            // codes to Airport objects for the next page. An
                                                            // unmatched code leaves null, and with no airport
                                                            // list nothing is attached.
                                                            flight.FlightDetail.BoardingFlightAirport = airportResponse.AirportList.Where(airportCode=>airportCode.AirportCode== flight.FlightDetail.BoardingFlightPoint).FirstOrDefault();
                                                            flight.FlightDetail.NextDestinationAirport = airportResponse.AirportList.Where(airportCode => airportCode.AirportCode == flight.FlightDetail.NextDestinationPoint).FirstOrDefault();

                                                        }
                                                    }
                                                }
                                            });
                                            // Replaces the shared result with a one-element list
                                            // holding the new response. It is then cached under
                                            // Keys.HotelVisa before navigating, so the next page
                                            // can read it from either place.
                                            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.hotelAndEvisaRespose = new List<HotelandEvisaResponse>() { response };
                                            await hotelAndEvisacache.SaveHotelAndVisaAsync(new List<HotelandEvisaResponse>() { response }, Keys.HotelVisa);
                                            // Hands over the airport list loaded by
                                            // PrepareViewModel, or the empty initial response if
                                            // that load never completed.
                                            await PageService.GetPageServiceInstance.OnPushAsync(new TrasitVisaAndHotel(airportResponse,false));
                                        }
                                        else
                                        {
                                            await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher,  Resources.ErrorMessageForHotelAndEvisaGeneralAPI,Resources.Ok);

                                        }
                                    }
                                    else
                                    {
                                        await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher, Resources.ErrorMessageForHotelAndEvisaGeneralAPI, Resources.Ok);

                                    }
                                }
                                else
                                {
                                    await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher, Resources.ErrorMessageForHotelAndEvisaGeneralAPI, Resources.Ok);

                                }
                            }
                            else
                            {
                                await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher, Resources.ErrorMessageForHotelAndEvisaGeneralAPI, Resources.Ok);

                            }
                        }
                        else
                        {
                            await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher, Resources.ErrorMessageForHotelAndEvisaGeneralAPI, Resources.Ok);

                        }
                    }
                }
            }
            catch (Exception er)
            {
                // Any exception, including one from navigation or caching, is logged only, and the
                // user sees no message.
                Utility.ErrorLog(er, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

    }


}
