/*
 * Drives the summary screen of the cancel-and-refund flow. CancelAndRefundInitialization sends
 * Reloc and Authentication to the init service and keeps the returned pnr and Sabre cookies in
 * fields. It then calls CancelAndRefundCancellation, which posts those cookies, reads the fee and
 * refund amounts out of the totalRefund breakdown, builds the per-passenger segment list and
 * copies passengers and contact into the global selected-flight details. Reloc and Authentication
 * must be set before initialization runs, because both calls read them. Message, MessageIsNotNull,
 * IsCancelSuccess and IsNotCancelSuccess report the outcome of either call to the view, and
 * NextCommand either pushes the payment page with the stored state or logs the refund breakdown.
 */
using DallaVex.Booking.Abstractions.CancelAndRefund;
using DallaVex.Booking.Models.CancelAndRefund;
using DallaVex.Booking.Models.CancelAndRefund.Cancellation;
using DallaVex.Booking.Models.CancelAndRefund.Init;
using DallaVex.Booking.Services.CancelAndRefund;
using DallaVex.Booking.UI.Pages.CancelAndRefund;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking.ViewModels.CancelAndRefund
{
    public class CancelAndRefundTransactionSummaryViewModel : BaseViewModel
    {
        /// <summary>
        /// Built in the constructor rather than passed in; both network calls go through this
        /// instance.
        /// </summary>
        private CancelAndRefundService cancelAndRefundService;
        /// <summary>
        /// Starts empty and is replaced in CancelAndRefundInitialization with the init response's
        /// Sabre cookies. The cancellation request and the payment page both read this field, so
        /// initialization has to run first.
        /// </summary>
        private CookieSabreDataRequest cookieSabreDataRequest;
        /// <summary>
        /// Holds only the last response whose status was OK; a failed call leaves the previous
        /// value, and NextBtn_Clicked passes this field on to the payment page.
        /// </summary>
        private CancelAndRefundCancelResponse cancelAndRefundCancelResponse;
        public List<Models.CancelAndRefund.Init.Payment> refundPayments;
        /// <summary>
        /// Set only when the init status is OK. CancelAndRefundCancellation reads it to build the
        /// passenger list, so it must be assigned before that call.
        /// </summary>
        public Models.CancelAndRefund.Init.Pnr pnr { get; set; }
        /// <summary>
        /// Filled from the pnr payments once initialization succeeds. Like the other notifying
        /// properties here, the setter stores the value, raises the change notification, then runs
        /// the base validation.
        /// </summary>
        public List<Models.CancelAndRefund.Init.Payment> RefundPayments
        {
            get => refundPayments;
            set
            {
                refundPayments = value;
                SetPropertyChanged(nameof(RefundPayments));
                ValidateProperty(value, nameof(RefundPayments));
            }
        }
        public string _reloc;
        /// <summary>
        /// Booking reference sent to the init service, to the pages pushed from here and to the
        /// refund log.
        /// </summary>
        public string Reloc
        {
            get => _reloc;
            set
            {
                _reloc = value;
                SetPropertyChanged(nameof(Reloc));
                ValidateProperty(value, nameof(Reloc));
            }
        }
        public string _lastName;
        /// <summary>
        /// Passed on to the next pages; initialization also fills it from the first passenger when
        /// the init call fails.
        /// </summary>
        public string LastName
        {
            get => _lastName;
            set
            {
                _lastName = value;
                SetPropertyChanged(nameof(LastName));
                ValidateProperty(value, nameof(LastName));
            }
        }
        public string _authentication;
        /// <summary>
        /// Sent with every service call and handed on to the payment page and the refund log.
        /// </summary>
        public string Authentication
        {
            get => _authentication;
            set
            {
                _authentication = value;
                SetPropertyChanged(nameof(Authentication));
                ValidateProperty(value, nameof(Authentication));
            }
        }
        public bool isDisplayOriginalFareDetail;
        public bool IsDisplayOriginalFareDetail
        {
            get => isDisplayOriginalFareDetail;
            set
            {
                isDisplayOriginalFareDetail = value;
                SetPropertyChanged(nameof(IsDisplayOriginalFareDetail));
                ValidateProperty(value, nameof(IsDisplayOriginalFareDetail));
            }
        }
        public string priceCurrency;
        /// <summary>
        /// Taken from the first price of each qualifying refund element, so when elements carry
        /// different currencies the last one read wins; "N/A" when that price has no currency.
        /// </summary>
        public string PriceCurrency
        {
            get => priceCurrency;
            set
            {
                priceCurrency = value;
                SetPropertyChanged(nameof(PriceCurrency));
                ValidateProperty(value, nameof(PriceCurrency));
            }
        }
        public double originalBooking;
        /// <summary>
        /// Amount of the ORIGINAL_FARE element; 0 when the element has no amount.
        /// </summary>
        public double OriginalBooking
        {
            get => originalBooking;
            set
            {
                originalBooking = value;
                SetPropertyChanged(nameof(OriginalBooking));
                ValidateProperty(value, nameof(OriginalBooking));
            }
        }
        public double originalFareAmount;
        /// <summary>
        /// This and OriginalFareTaxAmount come from nested sub-elements, which are read only when
        /// their parent element has a price.
        /// </summary>
        public double OriginalFareAmount
        {
            get => originalFareAmount;
            set
            {
                originalFareAmount = value;
                SetPropertyChanged(nameof(OriginalFareAmount));
                ValidateProperty(value, nameof(OriginalFareAmount));
            }
        }
        public double originalFareTaxAmount;
        public double OriginalFareTaxAmount
        {
            get => originalFareTaxAmount;
            set
            {
                originalFareTaxAmount = value;
                SetPropertyChanged(nameof(OriginalFareTaxAmount));
                ValidateProperty(value, nameof(OriginalFareTaxAmount));
            }
        }
        public double fareToBeRefunded;
        /// <summary>
        /// Amount of the VCR_REFUND_AMOUNT element.
        /// </summary>
        public double FareToBeRefunded
        {
            get => fareToBeRefunded;
            set
            {
                fareToBeRefunded = value;
                SetPropertyChanged(nameof(FareToBeRefunded));
                ValidateProperty(value, nameof(FareToBeRefunded));
            }
        }
        public double cancellationFee;
        public double CancellationFee
        {
            get => cancellationFee;
            set
            {
                cancellationFee = value;
                SetPropertyChanged(nameof(CancellationFee));
                ValidateProperty(value, nameof(CancellationFee));
            }
        }
        public double baseCancellationFee;
        /// <summary>
        /// Together with CancellationFeeTax, this is the nested breakdown of the CANCELLATION_FEE
        /// total.
        /// </summary>
        public double BaseCancellationFee
        {
            get => baseCancellationFee;
            set
            {
                baseCancellationFee = value;
                SetPropertyChanged(nameof(BaseCancellationFee));
                ValidateProperty(value, nameof(BaseCancellationFee));
            }
        }
        public double cancellationFeeTax;
        public double CancellationFeeTax
        {
            get => cancellationFeeTax;
            set
            {
                cancellationFeeTax = value;
                SetPropertyChanged(nameof(CancellationFeeTax));
                ValidateProperty(value, nameof(CancellationFeeTax));
            }
        }
        public double refundSummary;
        /// <summary>
        /// Amount of the REFUND_SUMMARY element.
        /// </summary>
        public double RefundSummary
        {
            get => refundSummary;
            set
            {
                refundSummary = value;
                SetPropertyChanged(nameof(RefundSummary));
                ValidateProperty(value, nameof(RefundSummary));
            }
        }
        public bool isCancelSuccess;
        /// <summary>
        /// Both outcome flags start false. Once a call records an outcome they hold opposite
        /// values, but the offline early returns leave them unchanged.
        /// </summary>
        public bool IsCancelSuccess
        {
            get => isCancelSuccess;
            set
            {
                isCancelSuccess = value;
                SetPropertyChanged(nameof(IsCancelSuccess));
                ValidateProperty(value, nameof(IsCancelSuccess));
            }
        }
        public bool isNotCancelSuccess;
        public bool IsNotCancelSuccess
        {
            get => isNotCancelSuccess;
            set
            {
                isNotCancelSuccess = value;
                SetPropertyChanged(nameof(IsNotCancelSuccess));
                ValidateProperty(value, nameof(IsNotCancelSuccess));
            }
        }
        public string message;
        public string Message
        {
            get => message;
            set
            {
                message = value;
                SetPropertyChanged(nameof(Message));
                ValidateProperty(value, nameof(Message));
            }
        }
        public bool messageIsNotNull;
        /// <summary>
        /// Recomputed after each failure path sets Message, so it reflects Message as it stands at
        /// that point.
        /// </summary>
        public bool MessageIsNotNull
        {
            get => messageIsNotNull;
            set
            {
                messageIsNotNull = value;
                SetPropertyChanged(nameof(MessageIsNotNull));
                ValidateProperty(value, nameof(MessageIsNotNull));
            }
        }
        private ObservableCollection<RefundPassengersDetails> _refundPassengersDetails;
        /// <summary>
        /// Replaced as a whole collection after each successful cancellation rather than edited in
        /// place.
        /// </summary>
        public ObservableCollection<RefundPassengersDetails> RefundPassengersDetailsList
        {
            get => _refundPassengersDetails;
            set { SetPropertyChanged(ref _refundPassengersDetails, value); }
        }

        private TripSummerySegment _selectedTripSummery;
        public TripSummerySegment SelectedTripSummery
        {
            get { return _selectedTripSummery; }
            set { SetPropertyChanged(ref _selectedTripSummery, value); }
        }

        /// <summary>
        /// Kept from the cancellation response so that NextBtn_Clicked can serialize it into the
        /// refund log.
        /// </summary>
        private Models.CancelAndRefund.Cancellation.TotalRefund totalRefund;

        /// <summary>
        /// This auto-property is the store behind RefundIsApplicable; assigning it directly skips
        /// the notification and the validation.
        /// </summary>
        public bool refundIsApplicable { get; set; }
        /// <summary>
        /// True only when both the init and the cancellation responses report a refund; exceptions
        /// set it false. NextBtn_Clicked branches on it.
        /// </summary>
        public bool RefundIsApplicable
        {
            get => refundIsApplicable;
            set
            {
                refundIsApplicable = value;
                SetPropertyChanged(nameof(RefundIsApplicable));
                ValidateProperty(value, nameof(RefundIsApplicable));
            }
        }

        public CancelAndRefundTransactionSummaryViewModel()
        {
            IApiCancelAndRefundService refitINTERFACE = new ApiCancelAndRefundService(null);
            cancelAndRefundService = new CancelAndRefundService(refitINTERFACE);
            OnCloseButtonClickedCommand = new Command(() => { CloseButton_Clicked(); });
            FareRulesCommand = new Command(async () => await FareRulesBtn_Clicked());
            NextCommand = new Command(async () => await NextBtn_Clicked());
            // The outcome flags start false so that neither success nor failure content shows
            // before a call finishes.
            IsCancelSuccess = false;
            IsNotCancelSuccess = false;
            MessageIsNotNull = false;
            RefundIsApplicable = false;
            cookieSabreDataRequest = new CookieSabreDataRequest();
            cancelAndRefundCancelResponse = new CancelAndRefundCancelResponse();
        }
        public ICommand FareRulesCommand { get; set; }
        public ICommand NextCommand { get; set; }
        public ICommand OriginalFareExpandCollapseCommand { get; set; }
        public ICommand OnCloseButtonClickedCommand { get; set; }

        /// <summary>
        /// Runs init and then cancellation, and merges the results. It returns an empty response
        /// when offline and the raw init response (possibly null) when the init status is not OK.
        /// Otherwise it returns a new response that carries the cancellation's message, status,
        /// refund flag and errors plus the init pnr.
        /// </summary>
        internal async Task<CancelAndRefundInitResponse> CancelAndRefundInitialization()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return new CancelAndRefundInitResponse();
                }
                // Fusillade's UserInitiated priority places this request ahead of background
                // requests.
                var response = await cancelAndRefundService.InitializationAsync(Priority.UserInitiated, Reloc, Authentication);
                // Recorded before the status check, so even a failed init leaves the service's
                // refund flag in place.
                RefundIsApplicable = response?.RefundIsApplicable ?? false;
                // A null response also fails this check, because a null StatusAPI does not equal
                // "OK", the name of OperationStatus.OK. The string comparison is case-sensitive.
                if (response?.StatusAPI != Enum.GetName(typeof(OperationStatus), OperationStatus.OK))
                {
                    if (response is not null)
                    {
                        // String concatenation treats null parts as empty, so Message "Not found"
                        // with a null MessageAPI gives "Not found\n". With a null response,
                        // Message keeps its earlier value.
                        Message = response?.Message + "\n" + response?.MessageAPI;
                    }
                    MessageIsNotNull = Message is not null;
                    IsNotCancelSuccess = true;
                    IsCancelSuccess = false;
                    if (response is not null)
                    {
                        // Only the first passenger's last name is used, and it replaces LastName
                        // only when it is present.
                        var lastName = response.pnr?.passengers?.FirstOrDefault()?.passengerDetails?.lastName;
                        if (lastName is not null)
                        {
                            LastName = lastName;
                        }
                    }
                    return response;
                }
                else
                {
                    pnr = response?.pnr;
                }
                // A fresh request object replaces the field and carries only the cookies, which
                // are null when the init response has none.
                cookieSabreDataRequest = new CookieSabreDataRequest
                {
                    SabreCookies = response?.CookieSabreDataRequest?.SabreCookies
                };
                RefundPayments = response.pnr?.payments;
                // Must follow the pnr and cookie assignments above, because cancellation reads
                // both fields.
                var response2 = await CancelAndRefundCancellation();
                // Stays false if init said false; otherwise it takes the cancellation's value.
                // Init true with cancellation false gives false, and both true gives true.
                RefundIsApplicable = !RefundIsApplicable ? RefundIsApplicable : response2.RefundIsApplicable;
                // The returned Message joins the cancellation's Message and MessageAPI with a
                // newline, the same way as the init failure path.
                return new CancelAndRefundInitResponse
                {
                    Message = response2.Message + "\n" + response2.MessageAPI,
                    MessageAPI = response2.MessageAPI,
                    StatusAPI = response2.StatusAPI,
                    RefundIsApplicable = response2.RefundIsApplicable,
                    ErrorList = response2.ErrorList,
                    pnr = pnr
                };
            }
            catch (Exception ex)
            {
                // Any exception from either step ends here and leaves the screen in the failure
                // state, with the exception text as Message.
                RefundIsApplicable = false;
                Message = ex.Message;
                MessageIsNotNull = Message is not null;
                IsNotCancelSuccess = true;
                IsCancelSuccess = false;
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
                AppUserFreindlyMessage.UnknownErrorMessage();
                return new CancelAndRefundInitResponse { MessageAPI = ex.Message };
            }
        }

        /// <summary>
        /// Posts the stored Sabre cookies. On an OK status it maps the refund breakdown onto the
        /// amount properties, builds RefundPassengersDetailsList from pnr and copies passengers and
        /// contact into the global details before setting success. A non-OK or null response is
        /// returned as it came after the failure state is set, and offline returns an empty
        /// response without touching the flags.
        /// </summary>
        internal async Task<CancelAndRefundCancelResponse> CancelAndRefundCancellation()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return new CancelAndRefundCancelResponse();
                }
                var request = new CancelAndRefundCancelRequest
                {
                    cookieSabreDataRequest = cookieSabreDataRequest
                };
                CancelAndRefundCancelResponse response;
                // This local variable shadows the field of the same name; the field is updated
                // below only after the status proves OK.
                var cancelAndRefundCancelResponse = await cancelAndRefundService.CancellationAsync(Priority.UserInitiated, request, Authentication);
                if (cancelAndRefundCancelResponse?.StatusAPI != Enum.GetName(typeof(OperationStatus), OperationStatus.OK))
                {
                    if (cancelAndRefundCancelResponse is not null)
                    {
                        // Prefers Message over MessageAPI and writes the chosen text back into the
                        // response's MessageAPI, so the caller finds the same text in both places.
                        Message = cancelAndRefundCancelResponse.MessageAPI = cancelAndRefundCancelResponse.Message ?? cancelAndRefundCancelResponse.MessageAPI;
                    }
                    MessageIsNotNull = Message is not null;
                    IsNotCancelSuccess = true;
                    IsCancelSuccess = false;
                    return cancelAndRefundCancelResponse;
                }
                this.cancelAndRefundCancelResponse = cancelAndRefundCancelResponse;


                totalRefund = cancelAndRefundCancelResponse?.totalRefund;

                // A missing breakdown yields an empty list, so the loop is skipped and every
                // amount keeps its previous value.
                foreach (var subElements in cancelAndRefundCancelResponse?.totalRefund?.subElements ?? new List<Models.CancelAndRefund.Cancellation.SubElement>())
                {
                    // Only elements with at least one price in the first alternative are read.
                    // An empty alternatives list is skipped.
                    if (subElements.price?.alternatives?.FirstOrDefault()?.Count > 0)
                    {
                        // Indexing [0][0] cannot go out of range here, because the check above
                        // proved that the first alternative holds at least one price.
                        PriceCurrency = subElements.price?.alternatives?[0][0]?.currency ?? "N/A";
                        // Labels are matched exactly and unknown labels are ignored. For example,
                        // an ORIGINAL_FARE element whose first price is 500 USD sets
                        // OriginalBooking to 500 and PriceCurrency to USD.
                        switch (subElements.label)
                        {
                            case "ORIGINAL_FARE":
                                OriginalBooking = subElements.price?.alternatives?[0][0]?.amount ?? 0;
                                break;
                            case "VCR_REFUND_AMOUNT":
                                FareToBeRefunded = subElements.price?.alternatives?[0][0]?.amount ?? 0;
                                break;
                            case "CANCELLATION_FEE":
                                CancellationFee = subElements.price?.alternatives?[0][0]?.amount ?? 0;
                                break;
                            case "REFUND_SUMMARY":
                                RefundSummary = subElements.price?.alternatives?[0][0]?.amount ?? 0;
                                break;
                        }
                        // Each nested label takes the first price of its first alternative, or 0
                        // when there is none; a nested element with an unlisted label changes
                        // nothing.
                        foreach (var subElements2 in subElements.subElements ?? new List<Models.CancelAndRefund.Cancellation.SubElement2>())
                        {
                            switch (subElements2.label)
                            {
                                case "ORIGINAL_FARE_AMOUNT":
                                    OriginalFareAmount = subElements2.price?.alternatives?.FirstOrDefault()?.FirstOrDefault()?.amount ?? 0;
                                    break;
                                case "ORIGINAL_FARE_TAX_AMOUNT":
                                    OriginalFareTaxAmount = subElements2.price?.alternatives?.FirstOrDefault()?.FirstOrDefault()?.amount ?? 0;
                                    break;
                                case "CANCELLATION_FEE_BASE":
                                    BaseCancellationFee = subElements2.price?.alternatives?.FirstOrDefault()?.FirstOrDefault()?.amount ?? 0;
                                    break;
                                case "CANCELLATION_FEE_TAX":
                                    CancellationFeeTax = subElements2.price?.alternatives?.FirstOrDefault()?.FirstOrDefault()?.amount ?? 0;
                                    break;
                            }
                        }
                    }
                }
                // The passenger list and the global details are rebuilt only when the pnr from
                // initialization has passengers; the success flags below are set either way.
                if (pnr?.passengers is not null)
                {
                    var _refundPassengersDetails = new ObservableCollection<RefundPassengersDetails>();
                    foreach (var passenger in pnr.passengers)
                    {
                        var _refundPassenger = new RefundPassengersDetails();
                        // Formatted as prefix, space, last name, slash, first name; a null prefix
                        // leaves a leading space.
                        _refundPassenger.FullName = $"{passenger.passengerDetails?.prefix} {passenger.passengerDetails.lastName}/{passenger.passengerDetails.firstName}";
                        // A passenger gets no segment list when the itinerary has no parts;
                        // otherwise every segment of every part is listed for each passenger.
                        if (pnr.itinerary?.itineraryParts is not null)
                        {
                            List<FlightSegmentDetails> _segments = new();
                            foreach (var itineraryPart in pnr.itinerary.itineraryParts)
                            {
                                if (itineraryPart.segments is not null)
                                {
                                    foreach (var segment in itineraryPart.segments)
                                    {
                                        var _segment = new FlightSegmentDetails();
                                        _segment.Origin = segment.origin;
                                        _segment.DepartureAirport = segment.originName;
                                        _segment.Destination = segment.destination;
                                        _segment.ArrivalAiport = segment.destinationName;
                                        // ReturnDate holds the arrival time. Both dates use the
                                        // resource culture with the day name, two-digit day,
                                        // abbreviated month and four-digit year.
                                        _segment.ReturnDate = segment.arrival.ToString("ddd, dd MMM yyyy", Resources.Culture);
                                        _segment.DepartureDate = segment.departure.ToString("ddd, dd MMM yyyy", Resources.Culture);
                                        _segment.AirlineCode = segment.flight?.airlineCode;
                                        // The ticket number is looked up per passenger, not per
                                        // segment, so every segment of a passenger shows the same
                                        // number. When several entries match the passenger id, the
                                        // last one wins; when none matches, the number stays
                                        // empty.
                                        string tktNos = string.Empty;
                                        if (pnr.travelPartsAdditionalDetails is not null)
                                        {
                                            foreach (var passengers in pnr.travelPartsAdditionalDetails)
                                            {
                                                if (passengers.passengers is not null)
                                                {
                                                    foreach (var passenger2 in passengers.passengers)
                                                    {
                                                        if (passenger2.passenger?.@ref == passenger.id)
                                                        {
                                                            tktNos = passenger2.eticketNumber;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        _segment.eTicket = tktNos;
                                        _segments.Add(_segment);
                                    }

                                }
                            }
                            _refundPassenger.flightSegments = _segments;
                        }
                        _refundPassengersDetails.Add(_refundPassenger);
                    }
                    RefundPassengersDetailsList = _refundPassengersDetails;
                    // Converts the pnr passengers into the booking model types that the global
                    // flight details use, and maps the phone lists only when they are present.
                    var passengersPnr = pnr.passengers.Select(item => new DallaVex.Booking.Passenger
                    {
                        id = item.id,
                        passengerDetails = new DallaVex.Shared.PassengerDetails
                        {
                            prefix = item.passengerDetails.prefix,
                            firstName = item.passengerDetails.firstName,
                            lastName = item.passengerDetails.lastName
                        },
                        passengerIndex = item.passengerIndex,
                        passengerInfo = new PassengerInfoRequest
                        {
                            dateOfBirth = item.passengerInfo.dateOfBirth,
                            emails = item.passengerInfo.emails,
                            gender = item.passengerInfo.gender,
                            phones = item.passengerInfo.phones?.Select(x => new DallaVex.Booking.Phone
                            {
                                areaCode = x.areaCode,
                                countryCode = x.countryCode,
                                extension = x.extension,
                                number = x.number,
                                type = x.type
                            })?.ToList(),
                            type = item.passengerInfo.type
                        }
                    }).ToList();
                    // An empty contact is stored when the pnr has none.
                    var contact = new DallaVex.Booking.Contact();
                    if (pnr.contact is not null)
                    {
                        contact = new DallaVex.Booking.Contact
                        {
                            addresses = pnr.contact.addresses?.Select(item => new DallaVex.Booking.Address
                            {
                                city = item.city,
                                country = item.country,
                                postcode = item.postcode,
                                state = item.state,
                                street1 = item.street1
                            })?.ToList(),
                            emails = pnr.contact.emails,
                            phones = pnr.contact.phones?.Select(x => new DallaVex.Booking.Phone
                            {
                                areaCode = x.areaCode,
                                countryCode = x.countryCode,
                                extension = x.extension,
                                number = x.number,
                                type = x.type
                            })?.ToList()
                        };
                    }
                    // The global details are written only when a flight has already been selected;
                    // otherwise the mapped passengers and contact are dropped.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails is not null)
                    {
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails = passengersPnr;
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo = contact;
                    }
                }
                IsCancelSuccess = true;
                IsNotCancelSuccess = false;
                // Returns the same object that was stored in the field above.
                response = cancelAndRefundCancelResponse;
                return response;
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                MessageIsNotNull = Message is not null;
                IsNotCancelSuccess = true;
                IsCancelSuccess = false;
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
                AppUserFreindlyMessage.UnknownErrorMessage();
                // Matches the init error path, so the caller can read the exception text from
                // MessageAPI.
                return new CancelAndRefundCancelResponse { MessageAPI = ex.Message };
            }
        }

        /// <summary>
        /// Pushes the fare rules page while a HUD is shown. The HUD is disposed once the push
        /// completes or throws, and errors are only logged.
        /// </summary>
        async Task FareRulesBtn_Clicked()
        {
            try
            {
                if (IsBusy)
                {
                    return;
                }
                using (var _ = new HUD())
                {
                    var page = new CancelAndRefundFareRulesPage();
                    await PageService.GetPageServiceInstance.OnPushAsync(page);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        async Task BackBtn_Clicked()
        {
            try
            {
                if (IsBusy)
                {
                    return;
                }
                using (new Busy(this))
                {
                    var page = new MyReservationTripSummaryPage(Reloc, LastName, null);
                    await PageService.GetPageServiceInstance.OnPushAsync(page);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        /// <summary>
        /// Moves the flow on from the summary. With a refund it pushes the payment page and hands
        /// over the cookies, the cancel response and the booking identifiers; without one it logs
        /// the cancellation with the refund breakdown as JSON.
        /// </summary>
        async Task NextBtn_Clicked()
        {
            try
            {
                if (IsBusy)
                {
                    return;
                }
                // The push or the log call runs inside the Busy scope, which is disposed when the
                // call completes or throws.
                using (new Busy(this))
                {
                    if (RefundIsApplicable)
                    {
                        var page = new CancelAndRefundPaymentPage(cookieSabreDataRequest, RefundIsApplicable, cancelAndRefundCancelResponse, Reloc, LastName, Authentication);
                        await PageService.GetPageServiceInstance.OnPushAsync(page);
                    }
                    else
                    {
                        // Newtonsoft writes a null totalRefund as the JSON text null, which
                        // happens when no successful cancellation has been stored.
                        await LogRefund.LogCancelAndRefund(Reloc, Authentication, JsonConvert.SerializeObject(totalRefund));
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
                AppUserFreindlyMessage.UnknownErrorMessage();
            }
        }

        /// <summary>
        /// Asks for confirmation and pops the navigation stack back to its root page only on Yes;
        /// No leaves the screen as it is.
        /// </summary>
        async void CloseButton_Clicked()
        {
            var response = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YouWillBeRedirectedToHomePage, Resources.Yes, Resources.No);
            if (!response)
            {
                return;
            }
            await PageService.GetPageServiceInstance.OnPopToRoot();
        }
    }
}
