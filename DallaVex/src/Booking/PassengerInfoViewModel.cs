/*
 * Collects the details of every traveller in a flight booking and submits them to the booking
 * service, then moves on to extras, payment or back to the trip summary.
 * PassengerListView_ItemSelectedAsync opens a PassengerDetailPage for one row, prefilling the
 * first traveller from the signed-in profile. The page's callback marks the row as filled and
 * merges the result into EnteredPassangerInfoList through EnteredPassengerDetailed.
 * SubmitPassengerInfo_Clicked checks that list against the traveller counts held in
 * BookingGlobalVariables, builds and posts a PassengerRequest, writes the accepted travellers back
 * into that shared global booking state, and navigates according to its string argument.
 */
using DallaVex.Booking.Helpers;
using DallaVex.Booking.Models;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using DallaVex.Booking.Models.Ancillary;

namespace DallaVex.Booking
{
    /// <summary>
    /// View model for the traveller list screen. Apart from its own collections it reads and writes
    /// BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails, so later
    /// booking pages see what is stored here after a successful submit.
    /// </summary>
    public class PassengerInfoViewModel : BaseViewModel
    {
        /// <summary>
        /// Rows shown on the screen, one per expected traveller. The detail-page callback updates
        /// entries in place, and the list is copied to the global booking state after a successful
        /// submit.
        /// </summary>
        ObservableCollection<PassengerPartialInfo> passengerPartialInfoList;
        /// <summary>
        /// Details entered so far, keyed by PassengerId. EnteredPassengerDetailed keeps at most one
        /// entry per id, so the count here is what the submit check compares with the booked
        /// traveller total.
        /// </summary>
        ObservableCollection<PassengerDetailsViewModel> enteredPassangerInfoList;
        /// <summary>
        /// Next id to hand out to a newly entered traveller. The detail-page callback takes the
        /// current value and then increments it, so ids are issued as 1, 2, 3 in the order
        /// travellers are first saved.
        /// </summary>
        public int PassangerId { get; set; } = 1;
        /// <summary>
        /// Backing field for SelectedPassengerPartialInfo, which PassengerPartialInfoSelected
        /// resets to null after each selection.
        /// </summary>
        PassengerPartialInfo passengerPartialInfo;
        FlightInfo flightInfo;
        IPaymentService paymentService;
        readonly ITitleService titleService;

        /// <summary>
        /// Resolved once when the view model is built; the submit code checks it for null before
        /// each use, so a platform without an IAnalytics registration simply skips those calls.
        /// </summary>
        IAnalytics firebaseAnalytics = DependencyService.Get<IAnalytics>();

        /// <summary>
        /// Resolved through DependencyService at construction and checked for null before
        /// PassengerDetail is sent, in the same way as the analytics field.
        /// </summary>
        IOraclceDMP oraclceDMP = DependencyService.Get<IOraclceDMP>();

        public FlightInfo FlightInfo
        {
            get { return flightInfo; }
            set
            {
                flightInfo = value;
                SetPropertyChanged(nameof(FlightInfo));
            }
        }
        public double FlightSummaryStackLayoutHeight { get; set; }
        public bool IsTripSummaryInitialized { get; set; }
        /// <summary>
        /// Starts as true, so the trip summary begins collapsed until a view sets it otherwise.
        /// </summary>
        bool isTripSummaryCollapsed = true;
        public bool IsTripSummaryCollapsed
        {
            get { return isTripSummaryCollapsed; }
            set
            {
                isTripSummaryCollapsed = value;
                SetPropertyChanged(nameof(IsTripSummaryCollapsed));
            }
        }

        /// <summary>
        /// Defaults to true and raises a change notification on every set, even when the value does
        /// not change.
        /// </summary>
        bool isFromBookingTripSummary = true;
        public bool IsFromBookingTripSummary
        {
            get { return isFromBookingTripSummary; }
            set
            {
                isFromBookingTripSummary = value;
                SetPropertyChanged(nameof(IsFromBookingTripSummary));
            }
        }

        /// <summary>
        /// Row currently being edited. The detail-page callback reads this property when it runs,
        /// not when the page is created, to find which row of PassengerPartialInfoList to mark.
        /// </summary>
        public PassengerPartialInfo currentPassengerPartialInfo { get; set; }
        public ObservableCollection<PassengerPartialInfo> PassengerPartialInfoList
        {
            get => passengerPartialInfoList;
            set => SetPropertyChanged(ref passengerPartialInfoList, value, nameof(PassengerPartialInfoList));
        }
        public ObservableCollection<PassengerDetailsViewModel> EnteredPassangerInfoList
        {
            get => enteredPassangerInfoList;
            set => SetPropertyChanged(ref enteredPassangerInfoList, value, nameof(EnteredPassangerInfoList));
        }
        public PassengerPartialInfo SelectedPassengerPartialInfo
        {
            get => passengerPartialInfo;
            set => SetPropertyChanged(ref passengerPartialInfo, value, nameof(SelectedPassengerPartialInfo));
        }
        /// <summary>
        /// Commands bound by the view. Each one only forwards its parameter to the matching method
        /// below; the async ones are awaited inside the command delegate.
        /// </summary>
        public ICommand SelectedPassengerPartialInfoCommand { get; private set; }
        public ICommand EnteredPassengerDetailedCommand { get; private set; }
        public ICommand PrepareViewModelCommand { get; private set; }
        public ICommand PassengerListViewItemSelectedCommand { get; private set; }
        public ICommand OnSubmitPassangerInfoCommand { get; private set; }
        public ICommand OnTripSummaryCommand { get; private set; }
        public ICommand OnCloseButtonCommand { get; private set; }
        /// <summary>
        /// Starts with an empty EnteredPassangerInfoList, so the submit check fails until details
        /// are saved. Every command and both services are created here, before any command can run.
        /// </summary>
        public PassengerInfoViewModel()
        {
            EnteredPassangerInfoList = new ObservableCollection<PassengerDetailsViewModel>();
            SelectedPassengerPartialInfoCommand = new Command<PassengerPartialInfo>((vm) => PassengerPartialInfoSelected(vm));
            EnteredPassengerDetailedCommand = new Command<PassengerDetailsViewModel>((vm) => EnteredPassengerDetailed(vm));
            PrepareViewModelCommand = new Command<StackLayout>(async (flightSummeryStackLayout) => await PrepareViewModel(flightSummeryStackLayout));
            PassengerListViewItemSelectedCommand = new Command<PassengerPartialInfo>(async (passengerPartialInfo) => await PassengerListView_ItemSelectedAsync(passengerPartialInfo));
            // The string parameter picks what happens after a successful submit: "Extras",
            // "ContinueToPayment" or "TripSummary", compared without regard to case.
            OnSubmitPassangerInfoCommand = new Command<string>(async (paymentOrAncilary) => await SubmitPassengerInfo_Clicked(paymentOrAncilary));
            OnTripSummaryCommand = new Command(async () => await TripSummery_Clicked());
            OnCloseButtonCommand = new Command(async () => await CloseButton_Clicked());
            // The payment and title services are built once per view model. The booking,
            // ancillary, upsell and lookup services used further down are created fresh inside
            // each call instead.
            paymentService = new PaymentService(new ApiPaymentService());
            titleService = new TitleService(new ApiTitleService());
        }
        /// <summary>
        /// Ignores its argument and only sets SelectedPassengerPartialInfo back to null through
        /// SetPropertyChanged, so the same row can be tapped again. Opening the detail page is done
        /// by PassengerListViewItemSelectedCommand.
        /// </summary>
        public void PassengerPartialInfoSelected(PassengerPartialInfo passengerPartialInfo)
        {
            SelectedPassengerPartialInfo = null;
        }
        /// <summary>
        /// Builds FlightInfo from the given StackLayout through
        /// FlightSummeryStackLayoutViewModel.FlightSummery. The first assignment is replaced
        /// straight away, so FlightInfo ends as whatever that call returns, and a change
        /// notification is raised for each assignment.
        /// </summary>
        public async Task PrepareViewModel(StackLayout flightSummeryStackLayout)
        {
            FlightInfo = new FlightInfo();
            FlightInfo = Booking.ViewModels.BookingShared.FlightSummeryStackLayoutViewModel.FlightSummery(flightSummeryStackLayout);
        }
        /// <summary>
        /// Adds the details when no entry has the same PassengerId; otherwise it copies every field
        /// into the existing entry and keeps that object. For example, with entries for ids 1 and
        /// 2, saving id 2 again updates the second entry in place and the count stays at 2.
        /// </summary>
        public void EnteredPassengerDetailed(PassengerDetailsViewModel passengerPartialInfo)
        {
            try
            {
                if (EnteredPassangerInfoList.Where(p => p.PassengerId == passengerPartialInfo.PassengerId).ToList().Count == 0)
                {
                    EnteredPassangerInfoList.Add(passengerPartialInfo);
                }
                else if (EnteredPassangerInfoList.Where(p => p.PassengerId == passengerPartialInfo.PassengerId).ToList().FirstOrDefault() != null)
                {
                    // The earlier check has already shown a match exists, so this loop finds the
                    // first entry with that id and overwrites its fields, leaving any bindings to
                    // that object in place.
                    foreach (var item in EnteredPassangerInfoList)
                    {
                        if (item.PassengerId == passengerPartialInfo.PassengerId)
                        {
                            item.FirstName = passengerPartialInfo.FirstName;
                            item.LastName = passengerPartialInfo.LastName;
                            item.MiddleName = passengerPartialInfo.MiddleName;
                            item.Gender = passengerPartialInfo.Gender;
                            item.Email = passengerPartialInfo.Email;
                            item.PhoneNumber = passengerPartialInfo.PhoneNumber;
                            item.CountryCode = passengerPartialInfo.CountryCode;
                            item.CountryCodeObj = passengerPartialInfo.CountryCodeObj;
                            item.monthObj = passengerPartialInfo.monthObj;
                            item.monthLists = passengerPartialInfo.monthLists;
                            item.DateOfBirth = passengerPartialInfo.DateOfBirth;
                            item.DateOfBirthDate = passengerPartialInfo.DateOfBirthDate;
                            item.PassengerType = passengerPartialInfo.PassengerType;
                            item.Title = passengerPartialInfo.Title;
                            item.TitleObj = passengerPartialInfo.TitleObj;
                            item.FrequentFlyerNumber = passengerPartialInfo.FrequentFlyerNumber;
                            item.FrequentFlyerProgramObj = passengerPartialInfo.FrequentFlyerProgramObj;
                            item.MealRequest = passengerPartialInfo.MealRequest;
                            item.MealRequestObj = passengerPartialInfo.MealRequestObj;
                            item.SpecialServiceRequest = passengerPartialInfo.SpecialServiceRequest;
                            item.SpecialServiceRequestObj = passengerPartialInfo.SpecialServiceRequestObj;
                            // Ids are unique in this list, so the loop stops after the first
                            // match.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while adding or merging is logged along with the incoming details,
                // and the list stays as it was before the failing step.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, passengerPartialInfo);
            }
        }

        /// <summary>
        /// Drops the tap while another handler is busy. Otherwise it asks the user to confirm
        /// cancelling the booking and, only on Yes, pops back to the root page.
        /// </summary>
        async Task CloseButton_Clicked()
        {
            if (IsBusy) return;
            using (new Busy(this))
            {
                // A No answer returns inside the Busy block, so the block is left and nothing is
                // navigated.
                if (!await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.AreYouSureYouWantToCancelThisBooking, Resources.Yes, Resources.No)) return;
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
        }

        /// <summary>
        /// Opens the trip summary over this page with a white navigation bar, unless another
        /// handler is already busy.
        /// </summary>
        async Task TripSummery_Clicked()
        {
            if (IsBusy) return;
            using (new Busy(this))
            {
                await PageService.GetPageServiceInstance.OnPushAsync(new TripSummaryPage(true, null)
                {
                    BarBackgroundColor = Color.White
                });
            }
        }

        /// <summary>
        /// Validates the entered travellers, posts them to the booking service and then, based on
        /// paymentOrAncilary, opens extras, prepares payment or pops back. A null paymentOrAncilary
        /// makes the Equals calls throw, and the outer catch logs it after the post has already
        /// been made.
        /// </summary>
        async Task SubmitPassengerInfo_Clicked(string paymentOrAncilary)
        {



            // Starts as an empty response and is replaced by the price breakdown call in the
            // payment branch. It is then handed to PaymentPage.
            SelectFlightResponse selectFlightResponse = new SelectFlightResponse();
            // Set only in the payment branch, so the PaymentPage push after the Busy block runs
            // for "ContinueToPayment" and for no other argument.
            bool isSelectFlightSuccesful = false;

            if (IsBusy)
            {
                return;
            }

            try
            {

                using (new Busy(this))
                {

                    // With no network, a message is shown and nothing is built or sent.
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }

                    // The number of saved travellers must reach NumberOfAdult + NumberOfChildren +
                    // NumberOfInfant. For example, with 2 adults and 1 infant booked, two saved
                    // entries show the incomplete-input toast and stop here.
                    if (EnteredPassangerInfoList?.Count == 0 ||
                        EnteredPassangerInfoList.Count < (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfAdult + BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfChildren + BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfInfant))
                    {
                        Extensions.ToToast(Resources.IncompleteInputPleaseEnterAllPassengerDetails, ToastNotificationType.Error, Resources.InvalidInput);
                        return;
                    }

                    using (HUD hud = new HUD())
                    {

                        PassengerRequest passengerRequest = new PassengerRequest();


                        // The contact block comes from the traveller marked as first. If none is
                        // marked, the first saved entry is used, and that email is also stored as
                        // the booking email in the global state.
                        var currentPassenger = EnteredPassangerInfoList.Where(p => p.IsThisTheFirstPassenger).FirstOrDefault();
                        currentPassenger = currentPassenger ?? EnteredPassangerInfoList[0];
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.Email = currentPassenger.Email;
                        if (currentPassenger.CountryCode != null)
                            if (currentPassenger.CountryCode.StartsWith("+"))
                            {
                                // Removes one leading '+' from the stored country code, so "+12"
                                // becomes "12". This changes the entry itself, and the loop below
                                // repeats the same trim for every traveller.
                                currentPassenger.CountryCode = currentPassenger.CountryCode.Remove(0, 1);
                            }
                        // The booking contact always carries one email and one phone of type
                        // "MOBILE", taken from the chosen traveller even when those values are
                        // empty.
                        passengerRequest.contact = new Contact
                        {
                            emails = new List<string> { currentPassenger.Email },
                            phones = new List<Phone>{
                            new Phone
                            {
                                number = currentPassenger.PhoneNumber,
                                countryCode = currentPassenger.CountryCode,
                                type = "MOBILE"
                            }
                        }
                        };


                        // Travellers are numbered from 1 in list order. Each one gets id "1", "2"
                        // and so on, with passengerIndex set to the same number.
                        Passenger passenger = null;
                        int passengerIndex = 1;

                        foreach (var passengerItem in EnteredPassangerInfoList)
                        {
                            if (passengerItem != null)
                            {
                                if (passengerItem.CountryCode != null)
                                    if (passengerItem.CountryCode.StartsWith("+"))
                                    {
                                        passengerItem.CountryCode = passengerItem.CountryCode.Remove(0, 1);
                                    }
                                passenger = new Passenger();
                                passenger.id = passengerIndex.ToString();
                                passenger.passengerIndex = passengerIndex;
                                // A blank or whitespace middle name is sent as null. Both branches
                                // otherwise fill the same fields.
                                if (string.IsNullOrEmpty(passengerItem.MiddleName) || string.IsNullOrWhiteSpace(passengerItem.MiddleName))
                                {
                                    // prefix carries the title's Id as text and title carries its
                                    // Value; either one becomes an empty string when TitleObj or
                                    // that member is null. After a successful post, prefix is
                                    // swapped back to the Value below.
                                    passenger.passengerDetails = new PassengerDetails
                                    {
                                        firstName = passengerItem.FirstName,
                                        middleName = null,
                                        lastName = passengerItem.LastName,
                                        prefix = passengerItem?.TitleObj?.Id == null ? string.Empty : passengerItem?.TitleObj?.Id.ToString(),
                                        title = passengerItem == null || passengerItem.TitleObj?.Value == null ? string.Empty : passengerItem?.TitleObj?.Value
                                    };
                                }
                                else
                                {
                                    passenger.passengerDetails = new PassengerDetails
                                    {
                                        firstName = passengerItem.FirstName,
                                        middleName = passengerItem.MiddleName,
                                        lastName = passengerItem.LastName,
                                        prefix = passengerItem?.TitleObj?.Id == null ? string.Empty : passengerItem?.TitleObj?.Id.ToString(),
                                        title = passengerItem == null || passengerItem.TitleObj?.Value == null ? string.Empty : passengerItem?.TitleObj?.Value
                                    };
                                }

                                // Traveller other than the first, not an infant, with an email but
                                // no phone number and no country code: only the email is sent.
                                if (!passengerItem.IsThisTheFirstPassenger && (string.IsNullOrEmpty(passengerItem.PhoneNumber) && string.IsNullOrEmpty(passengerItem.CountryCode) && !passengerItem.IsPassengerInfant && !string.IsNullOrEmpty(passengerItem.Email)))
                                {
                                    passenger.passengerInfo = new PassengerInfoRequest
                                    {
                                        dateOfBirth = passengerItem.DateOfBirthDate.Date != DateTime.MinValue.Date ? passengerItem.DateOfBirthDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : null,
                                        gender = passengerItem.PassengerType != null ? Enum.GetName(typeof(Shared.Gender), passengerItem.Gender)?.ToUpper() : null,
                                        type = passengerItem.PassengerType != null ? passengerItem.PassengerType.Equals("adult", StringComparison.OrdinalIgnoreCase) ? "ADT" : passengerItem.PassengerType.Equals("Child", StringComparison.OrdinalIgnoreCase) ? "CHD" : "INF" : "",
                                        emails = new List<string> { passengerItem.Email },
                                        phones = null
                                    };
                                }
                                else if (!passengerItem.IsThisTheFirstPassenger && string.IsNullOrEmpty(passengerItem.Email) && !passengerItem.IsPassengerInfant && !string.IsNullOrEmpty(passengerItem.PhoneNumber) && !string.IsNullOrEmpty(passengerItem.CountryCode))
                                {
                                    // Traveller other than the first, not an infant, with no email
                                    // but with both phone number and country code: only the phone
                                    // is sent.
                                    passenger.passengerInfo = new PassengerInfoRequest
                                    {
                                        dateOfBirth = passengerItem.DateOfBirthDate.Date != DateTime.MinValue.Date ? passengerItem.DateOfBirthDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : null,
                                        gender = passengerItem.PassengerType != null ? Enum.GetName(typeof(Shared.Gender), passengerItem.Gender)?.ToUpper() : null,
                                        type = passengerItem.PassengerType != null ? passengerItem.PassengerType.Equals("adult", StringComparison.OrdinalIgnoreCase) ? "ADT" : passengerItem.PassengerType.Equals("Child", StringComparison.OrdinalIgnoreCase) ? "CHD" : "INF" : "",
                                        emails = null,
                                        phones = new List<Phone>(){
                                    new Phone{
                                        number = passengerItem.PhoneNumber,
                                        countryCode = passengerItem.CountryCode,
                                        type = "MOBILE"
                                    }
                                }
                                    };
                                }
                                else if (!passengerItem.IsThisTheFirstPassenger && string.IsNullOrEmpty(passengerItem.Email) && string.IsNullOrEmpty(passengerItem.PhoneNumber) && string.IsNullOrEmpty(passengerItem.CountryCode) && !passengerItem.IsPassengerInfant)
                                {
                                    // Traveller other than the first, not an infant, with no
                                    // email, phone or country code: the contact lists are sent as
                                    // null.
                                    passenger.passengerInfo = new PassengerInfoRequest
                                    {
                                        dateOfBirth = passengerItem.DateOfBirthDate.Date != DateTime.MinValue.Date ? passengerItem.DateOfBirthDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : null,
                                        gender = passengerItem.PassengerType != null ? Enum.GetName(typeof(Shared.Gender), passengerItem.Gender)?.ToUpper() : null,
                                        type = passengerItem.PassengerType != null ? passengerItem.PassengerType.Equals("adult", StringComparison.OrdinalIgnoreCase) ? "ADT" : passengerItem.PassengerType.Equals("Child", StringComparison.OrdinalIgnoreCase) ? "CHD" : "INF" : "",
                                        emails = null,
                                        phones = null
                                    };
                                }
                                else if (!passengerItem.IsThisTheFirstPassenger && passengerItem.IsPassengerInfant)
                                {
                                    // Any infant other than the first traveller is sent without
                                    // contact lists, whatever was entered.
                                    passenger.passengerInfo = new PassengerInfoRequest
                                    {
                                        dateOfBirth = passengerItem.DateOfBirthDate.Date != DateTime.MinValue.Date ? passengerItem.DateOfBirthDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : null,
                                        gender = passengerItem.PassengerType != null ? Enum.GetName(typeof(Shared.Gender), passengerItem.Gender)?.ToUpper() : null,
                                        type = passengerItem.PassengerType != null ? passengerItem.PassengerType.Equals("adult", StringComparison.OrdinalIgnoreCase) ? "ADT" : passengerItem.PassengerType.Equals("Child", StringComparison.OrdinalIgnoreCase) ? "CHD" : "INF" : "",
                                        emails = null,
                                        phones = null
                                    };
                                }
                                else
                                {
                                    // Reached by the first traveller and by any mix the branches
                                    // above do not cover, such as email plus phone, or a phone
                                    // without a country code. Both lists are filled, even with
                                    // empty values.
                                    passenger.passengerInfo = new PassengerInfoRequest
                                    {
                                        dateOfBirth = passengerItem.DateOfBirthDate.Date != DateTime.MinValue.Date ? passengerItem.DateOfBirthDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : null,
                                        gender = passengerItem.PassengerType != null ? Enum.GetName(typeof(Shared.Gender), passengerItem.Gender)?.ToUpper() : null,
                                        type = passengerItem.PassengerType != null ? passengerItem.PassengerType.Equals("adult", StringComparison.OrdinalIgnoreCase) ? "ADT" : passengerItem.PassengerType.Equals("Child", StringComparison.OrdinalIgnoreCase) ? "CHD" : "INF" : "",
                                        emails = new List<string> { passengerItem.Email },
                                        phones = new List<Phone>(){
                                    new Phone{
                                        number = passengerItem.PhoneNumber,
                                        countryCode = passengerItem.CountryCode,
                                        type = "MOBILE"
                                    }
                                }
                                    };
                                }

                                // Meal and special service are sent as codes. Special requests and
                                // frequent flyer become empty lists when nothing was chosen, and
                                // the frequent flyer airline is the program's Value.
                                passenger.preferences = new Preferences
                                {
                                    specialPreferences = new SpecialPreferences
                                    {
                                        mealPreference = passengerItem.MealRequestObj?.Code,
                                        specialRequests = passengerItem.SpecialServiceRequestObj == null ? new List<string> { } : new List<string> { passengerItem.SpecialServiceRequestObj.Code }
                                    },
                                    frequentFlyer = passengerItem.FrequentFlyerProgramObj == null ? new List<FrequentFlyer> { } : new List<FrequentFlyer> {
                                new FrequentFlyer{
                                    number = passengerItem.FrequentFlyerNumber,
                                    airline = passengerItem.FrequentFlyerProgramObj?.Value
                                }
                            }
                                };
                                // Passengers are added in the order of EnteredPassangerInfoList,
                                // and null entries are skipped without using up an index number.
                                passengerRequest.passengers.Add(passenger);
                                passengerIndex++;
                            }
                        }

                        // When more entries were built than travellers were booked, same-named
                        // extras are trimmed. Each kept entry keeps the id and passengerIndex it
                        // was given above.
                        if (passengerRequest.passengers.Count > (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfAdult + BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfChildren + BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfInfant))
                        {
                            List<Passenger> validPassengers = await GetValidBookingPassengers(passengerRequest.passengers);
                            passengerRequest.passengers = validPassengers;
                            validPassengers = null;
                        }

                        // Attaches the shared cookie data from SabreCookieGlobalVariables, as the
                        // ancillary, upsell and price requests below also do.
                        passengerRequest.CookieSabreDataRequest = new Shared.CookieSabreDataRequest
                        {
                            SabreCookies = SabreCookieGlobalVariables.SabreCookies
                        };


                        IBookingService bookingService = new BookingService(new ApiBookingService());
                        IExchangeService exchangeService = new ExchangeService(new ApiExchangeService());

                        var reqPassengerInformation = JsonConvert.SerializeObject(passengerRequest);


                        // The Priority.UserInitiated value is passed to the booking service with
                        // the request. Everything after this call depends on the response it
                        // returns.
                        var response = await bookingService.PostPassengerInformationAsync(Priority.UserInitiated, passengerRequest, "Bearer OAUTH-TOKEN");
                        var str = JsonConvert.SerializeObject(response);

                        if (response != null)
                        {
                            // A response without a status is reported the same way as a null
                            // response.
                            if (response.StatusAPI == null)
                            {
                                AppUserFreindlyMessage.NullValueMessage();
                            }
                            else if (!response.StatusAPI.Equals(Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                            {
                                // Any status other than the name of OperationStatus.Success,
                                // compared without regard to case, is a failure. The message
                                // "Session Expired" goes to the shared session-expired handling
                                // instead of an alert.
                                if (response.MessageAPI != null && response.MessageAPI.Equals("Session Expired", StringComparison.OrdinalIgnoreCase))
                                {
                                    await BookingUtility.BookingSessionExpired();
                                }
                                else
                                {
                                    // Builds the alert text from MessageAPI followed by a numbered
                                    // list. For example, errors "a" and "b" give "MessageAPI",
                                    // then "1. a", then "2. b", each on its own line.
                                    var errorHasOccure = response?.MessageAPI + Environment.NewLine;
                                    if (response.ErrorList?.Count > 0)
                                    {
                                        var errorItemNumber = 1;
                                        foreach (var errorItemValue in response.ErrorList)
                                        {
                                            errorHasOccure = $"{errorHasOccure}{errorItemNumber.ToString()}. {errorItemValue}{Environment.NewLine}";
                                            errorItemNumber = errorItemNumber + 1;
                                        }
                                    }

                                    await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, errorHasOccure, Resources.Ok.ToUpper());
                                }
                            }
                            else
                            {


                                // Swaps each prefix from the title Id text back to the title Value
                                // by finding an entered traveller whose TitleObj.Id text matches.
                                // For example, prefix "3" becomes the Value of a title with Id 3,
                                // and becomes null when no entry matches.
                                passengerRequest.passengers?.ForEach((item) =>
                                {
                                    if (EnteredPassangerInfoList != null)
                                        item.passengerDetails.prefix = EnteredPassangerInfoList.Where(x => $"{x.TitleObj?.Id}" == item.passengerDetails.prefix).FirstOrDefault()?.TitleObj?.Value;
                                });


                                // From here the global booking state holds the passengers and
                                // contact that were accepted, and the later booking pages read
                                // them there.
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails = passengerRequest.passengers;
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo = passengerRequest.contact;
                                // A success carrying exactly "WARNING", a case-sensitive match
                                // unlike the status checks above, still continues. It first shows
                                // the response's message field with the numbered errors in a
                                // warning alert.
                                if (response.MessageAPI == "WARNING")
                                {
                                    var errorHasOccure = response?.message + Environment.NewLine;
                                    if (response?.ErrorList?.Count > 0)
                                    {
                                        var errorItemNumber = 1;
                                        foreach (var errorItemValue in response.ErrorList)
                                        {
                                            errorHasOccure = $"{errorHasOccure}{errorItemNumber.ToString()}. {errorItemValue}{Environment.NewLine}";
                                            errorItemNumber = errorItemNumber + 1;
                                        }
                                    }
                                    await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Warning, errorHasOccure, Resources.Ok.ToUpper());
                                }

                                try
                                {

                                    // Everything inside this try only reports data. Any exception
                                    // is logged and the navigation below still runs.
                                    IRiskifiedBeacon riskifiedBeacon = DependencyService.Get<IRiskifiedBeacon>();
                                    riskifiedBeacon?.LogRequest($"{Keys.MicroServiceUrl}/{"SubmitPassengerDetail"}");

                                    if (EnteredPassangerInfoList != null)
                                    {
                                        if (EnteredPassangerInfoList?.Count > 0)
                                        {
                                            foreach (var pass in EnteredPassangerInfoList)
                                            {
                                                // One PassengerDetailDMPModel is sent per entered
                                                // traveller. The phone is the country code and the
                                                // number joined with no separator, and the consent
                                                // flag comes from the global booking state.
                                                var passengerDetailDMPModel = new PassengerDetailDMPModel()
                                                {
                                                    Titile = pass?.Title,
                                                    FirstName = pass?.FirstName,
                                                    MiddleName = pass?.MiddleName,
                                                    LastName = pass?.LastName,
                                                    DateOfBirth = pass?.DateOfBirth,
                                                    EmailAddress = pass?.Email,
                                                    FrequentFliyerProgram = pass?.FrequentFlyerProgram,
                                                    FrequsentFliyerNumber = pass?.FrequentFlyerNumber,
                                                    MealRequset = pass?.MealRequest,
                                                    PhoneNumber = $"{pass?.CountryCode}{pass?.PhoneNumber}",
                                                    SpecialRequset = pass?.SpecialServiceRequest,
                                                    ConsentCheckBox = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn

                                                };

                                                // Collects the departure time of every segment of
                                                // every selected flight as "yyyy-MM-dd HH:mm:ss".
                                                passengerDetailDMPModel.DepartureDate = new List<string>();
                                                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList != null)
                                                {
                                                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.Count > 0)
                                                    {
                                                        BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.ForEach((element) =>
                                                        {
                                                            if (element?.itineraryPart?.segments != null)
                                                            {
                                                                if (element.itineraryPart?.segments?.Count > 0)
                                                                {
                                                                    element?.itineraryPart?.segments?.ForEach(segementElement =>
                                                                    {
                                                                        // A departure with year 1 is DateTime's default
                                                                        // value, so segments with no departure set add
                                                                        // nothing.
                                                                        if (segementElement?.departure.Year != 1)
                                                                        {
                                                                            passengerDetailDMPModel?.DepartureDate.Add(segementElement?.departure.ToString("yyyy-MM-dd HH:mm:ss"));
                                                                        }
                                                                    });
                                                                }
                                                            }
                                                        });
                                                    }
                                                }

                                                // Filled by the same walk over every segment's
                                                // departure as DepartureDate, so both lists end up
                                                // with the same entries.
                                                passengerDetailDMPModel.ReturnDate = new List<string>();
                                                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList != null)
                                                {
                                                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.Count > 0)
                                                    {
                                                        BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.ForEach((element) =>
                                                        {
                                                            if (element?.itineraryPart?.segments != null)
                                                            {
                                                                if (element.itineraryPart?.segments?.Count > 0)
                                                                {
                                                                    element?.itineraryPart?.segments?.ForEach(segementElement =>
                                                                    {
                                                                        if (segementElement?.departure.Year != 1)
                                                                        {
                                                                            passengerDetailDMPModel?.ReturnDate.Add(segementElement?.departure.ToString("yyyy-MM-dd HH:mm:ss"));
                                                                        }
                                                                    });
                                                                }
                                                            }
                                                        });
                                                    }
                                                }

                                                // Flight numbers are the operating airline code
                                                // joined to the flight number, for example "XY" and
                                                // "123" give "XY123". Repeats across segments are
                                                // added only once.
                                                passengerDetailDMPModel.FlightNumber = new List<string>();
                                                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList != null)
                                                {
                                                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.Count > 0)
                                                    {
                                                        BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.ForEach((element) =>
                                                        {
                                                            if (element?.itineraryPart?.segments != null)
                                                            {
                                                                if (element.itineraryPart?.segments?.Count > 0)
                                                                {
                                                                    element?.itineraryPart?.segments?.ForEach(segementElement =>
                                                                    {
                                                                        var flightNumber = $"{segementElement?.flight?.operatingAirlineCode}{segementElement?.flight?.flightNumber}";
                                                                        if (passengerDetailDMPModel?.FlightNumber?.Contains(flightNumber) != true)
                                                                        {

                                                                            passengerDetailDMPModel?.FlightNumber.Add(flightNumber);
                                                                        }
                                                                    });
                                                                }
                                                            }
                                                        });
                                                    }
                                                }

                                                // The model is sent only when an IOraclceDMP
                                                // implementation was resolved at construction.
                                                if (oraclceDMP != null)
                                                {
                                                    oraclceDMP.PassengerDetail(passengerDetailDMPModel);
                                                }

                                                // A reward-number event is logged only when the
                                                // traveller has a non-blank FrequentFlyerNumber, a
                                                // non-blank FrequentFlyerProgram and a non-empty
                                                // FrequentFlyerProgramList.
                                                if (pass?.FrequentFlyerNumber != null)
                                                {
                                                    if (!string.IsNullOrEmpty(pass?.FrequentFlyerNumber))
                                                    {
                                                        if (!string.IsNullOrWhiteSpace(pass?.FrequentFlyerNumber))
                                                        {
                                                            if (pass?.FrequentFlyerProgram != null)
                                                            {
                                                                if (!string.IsNullOrEmpty(pass?.FrequentFlyerProgram))
                                                                {
                                                                    if (!string.IsNullOrWhiteSpace(pass?.FrequentFlyerProgram))
                                                                    {
                                                                        if (pass?.FrequentFlyerProgramList != null)
                                                                        {
                                                                            if (pass?.FrequentFlyerProgramList?.Count > 0)
                                                                            {
                                                                                // FlyerProgram is the English name of the first list
                                                                                // entry whose Name or NameEN equals the chosen
                                                                                // program text, or null when none matches.
                                                                                var RewardsNumber = new RewardsNumberAnalticsModel
                                                                                {
                                                                                    FlyerNumber = pass?.FrequentFlyerNumber,
                                                                                    FlyerProgram = pass?.FrequentFlyerProgramList?.Where(program => program?.Name == pass?.FrequentFlyerProgram || program?.NameEN == pass?.FrequentFlyerProgram)?.Select(name => name?.NameEN)?.FirstOrDefault(),
                                                                                };
                                                                                if (firebaseAnalytics != null)
                                                                                    firebaseAnalytics.AddRewardNumber(RewardsNumber);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // After the per-traveller loop, one PassengerDetail
                                            // event is logged with a new, empty
                                            // PassengerDetailsAnalticsModel, and only when at
                                            // least one traveller was entered.
                                            if (firebaseAnalytics != null)
                                                firebaseAnalytics.PassengerDetail(new PassengerDetailsAnalticsModel());
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Analytics failures are logged under a separate tag and do
                                    // not stop the booking flow.
                                    Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}. Analytics Error");
                                }

                                // Both lists go into the global booking state before navigating,
                                // so following pages and any return to this flow can use them.
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerPartialInfoList = PassengerPartialInfoList;
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.EnteredPassangerInfoList = EnteredPassangerInfoList;
                                // "Extras" opens the extras page. AncillaryOperationResult is
                                // reset to an empty list first, so no earlier extras selections
                                // carry over.
                                if (paymentOrAncilary.Equals("Extras", StringComparison.OrdinalIgnoreCase))
                                {
                                    using (HUD hudAncillary = new HUD())
                                    {
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult = new List<AncillaryOperationResult>();
                                        AncillaryService ancillaryService = new AncillaryService(new ApiAncillaryService());
                                        // An exchange booking asks for ancillaries in the Exchange
                                        // flow and any other booking in the Booking flow, with
                                        // Storefront.Any in both cases.
                                        var ancillaryResponse = await ancillaryService.GetAncillaryListAsync(Priority.UserInitiated, new AncillaryRequest
                                        {
                                            CookieSabreDataRequest = new Shared.CookieSabreDataRequest
                                            {
                                                SabreCookies = SabreCookieGlobalVariables.SabreCookies
                                            },
                                            Flow = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight ? Flow.Exchange : Flow.Booking,
                                            Storefront = Storefront.Any
                                        }, "Bearer OAUTH-TOKEN");

                                        var ancillaryResponseForShowingTrip = ancillaryResponse;

                                        #region Upsell
                                        var upsellService = new UpsellService(new ApiUpsellService());
                                        var upsellResponse = new UpsellResponse();
                                        // Check if round trip ticket is selected
                                        var request = new Shared.CookieSabreDataRequest
                                        {
                                            SabreCookies = SabreCookieGlobalVariables.SabreCookies
                                        };

                                        // Upsell is searched only for a round trip whose class has
                                        // not already been upgraded. In every other case the
                                        // extras page receives an empty UpsellResponse.
                                        if (!(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.RoundTrip ||
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsClassUpgraded))
                                        {
                                            upsellResponse = await upsellService.SearchForUpsellAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                                        }

                                        var returnm = JsonConvert.SerializeObject(upsellResponse);

                                        #endregion
                                        // The ancillary and upsell responses are handed to
                                        // ExtraServicesAllInOnePage as constructor arguments.
                                        await PageService.GetPageServiceInstance.OnPushAsync(new ExtraServicesAllInOnePage(ancillaryResponseForShowingTrip, upsellResponse));
                                        ancillaryResponseForShowingTrip = null;
                                    }
                                }
                                else if (paymentOrAncilary.Equals("ContinueToPayment", StringComparison.OrdinalIgnoreCase))
                                {
                                    using (HUD hudPayment = new HUD())
                                    {
                                        // Asks for the current price breakdown before payment.
                                        // Only a response whose status matches Success, compared
                                        // without regard to case, updates ProductBreakdowns and
                                        // TotalPrice in the global booking state.
                                        selectFlightResponse = await new BookingService(new ApiBookingService()).GetLatestPriceBreakDownAsync(Priority.UserInitiated, new GetCurrentPriceRequest
                                        {
                                            CookieSabreDataRequest = new Shared.CookieSabreDataRequest
                                            {
                                                SabreCookies = SabreCookieGlobalVariables.SabreCookies
                                            }
                                        }, "Bearer OAUTH-TOKEN");
                                        if (selectFlightResponse != null && string.Equals(selectFlightResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                                        {
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns = selectFlightResponse.productBreakdowns;
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice = selectFlightResponse.total;
                                        }
                                    }
                                    // Set whenever this branch finishes without an exception,
                                    // including when the price call did not report success.
                                    // PaymentPage then receives that response as it is, even when
                                    // it is null.
                                    isSelectFlightSuccesful = true;
                                }
                                else if (paymentOrAncilary.Equals("TripSummary", StringComparison.OrdinalIgnoreCase))
                                {
                                    // "TripSummary" pops this page and returns to the page below
                                    // it.
                                    await PageService.GetPageServiceInstance.OnPopAsync();
                                }
                            }
                        }
                        else
                        {
                            // A null response from the passenger post shows the same message as a
                            // missing status.
                            AppUserFreindlyMessage.NullValueMessage();
                        }

                        passengerRequest = null;
                    }
                }

                // PaymentPage is pushed after the Busy and HUD blocks have been disposed, and it
                // receives the last price response together with FlightInfo.
                if (isSelectFlightSuccesful)
                {
                    PaymentPage paymentPage = new PaymentPage(false, null, false, selectFlightResponse, null, FlightInfo);
                    await PageService.GetPageServiceInstance.OnPushAsync(paymentPage);
                }
            }
            catch (Exception ex)
            {
                // Failures anywhere in the submit flow are logged here, and the user stays on this
                // page.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }

        }

        /// <summary>
        /// Trims same-named surplus entries until the count fits the booked traveller total. When
        /// nothing is surplus, or an exception is logged, the input list is returned unchanged.
        /// </summary>
        async Task<List<Passenger>> GetValidBookingPassengers(List<Passenger> passengers)
        {
            try
            {
                // Waits briefly before any filtering runs.
                await Task.Delay(10);
                var filteredPassengers = new List<Passenger>();
                if (passengers.Count > (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfAdult + BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfChildren + BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfInfant))
                {
                    // The number of entries above the booked total. For example, 3 built entries
                    // against 2 booked travellers gives 1.
                    var excees = passengers.Count - (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfAdult + BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfChildren + BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfInfant);
                    // Groups entries by first and last name, with groups in the order their names
                    // first appear. A group with more than one member holds the same name entered
                    // more than once.
                    var sequentialPasengers = (from pax in passengers
                                               group pax by new { name = (pax.passengerDetails.firstName), lastName = (pax.passengerDetails.lastName) } into y
                                               select y.ToList()).ToList();

                    var countSequence = 0;
                    foreach (var sequence in sequentialPasengers)
                    {
                        countSequence = 0;
                        foreach (var sequentialPasenger in sequence)
                        {
                            filteredPassengers.Add(sequentialPasenger);
                            countSequence = countSequence + 1;
                            if (excees > 0)
                            {
                                // After each entry is kept, if the rest of its group fits within
                                // the remaining surplus, that rest is dropped and subtracted from
                                // it. For example, with a surplus of 1 and a same-named pair, the
                                // first is kept and the second is dropped, leaving a surplus of 0.
                                if ((excees - (sequence.Count - countSequence)) >= 0)
                                {
                                    excees = excees - (sequence.Count - countSequence);
                                    break;
                                }
                            }
                        }
                    }

                    // Later groups are kept in full once the surplus reaches 0, so the result can
                    // still be longer than the booked total when the extras do not share names.
                    return filteredPassengers;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, passengers);
            }

            return passengers;
        }

        /// <summary>
        /// Checks that the title Value is allowed for the given passenger type code, asking the
        /// title service for the full list. If the type is empty, the list is missing or empty, or
        /// an error is logged, titleValue comes back unchanged.
        /// </summary>
        async Task<string> GetTitleForSelroRiaMember(string titleValue, string passengerType, Shared.Gender gender)
        {
            try
            {
                if (!string.IsNullOrEmpty(passengerType))
                {
                    var titles = await titleService.GetTitlesAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    if (titles != null)
                    {
                        if (titles?.lstTitleDetail != null && titles != null)
                        {
                            if (titles.lstTitleDetail?.Count > 0)
                            {
                                Title currentTitle = null;
                                // Only "ADT", "CHD" and "INF" look up a match. A title matches
                                // when its AllowedPassangerTypes, upper-cased, contains the code
                                // and its Value equals titleValue exactly.
                                if (passengerType == "ADT")
                                {
                                    currentTitle = titles.lstTitleDetail.Where(t => t.AllowedPassangerTypes != null && t.AllowedPassangerTypes.ToUpper().Contains("ADT") && t.Value == titleValue).FirstOrDefault();
                                }
                                else if (passengerType == "CHD")
                                {
                                    currentTitle = titles.lstTitleDetail.Where(t => t.AllowedPassangerTypes != null && t.AllowedPassangerTypes.ToUpper().Contains("CHD") && t.Value == titleValue).FirstOrDefault();
                                }
                                else if (passengerType == "INF")
                                {
                                    currentTitle = titles.lstTitleDetail.Where(t => t.AllowedPassangerTypes != null && t.AllowedPassangerTypes.ToUpper().Contains("INF") && t.Value == titleValue).FirstOrDefault();
                                }

                                // A match returns titleValue unchanged. No match, including any
                                // other type code, falls back by gender: Male gives "Mr" and every
                                // other value gives "Ms". For example, "Dr" for a "CHD" with no
                                // such entry and a Female gender gives "Ms".
                                if (currentTitle != null)
                                {
                                    return titleValue;
                                }
                                else
                                {
                                    if (gender == Shared.Gender.Male)
                                    {
                                        return "Mr";
                                    }
                                    else
                                    {
                                        return "Ms";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, titleValue);
            }

            return titleValue;
        }

        /// <summary>
        /// Opens the detail page for a tapped row. It reuses the saved details when the row already
        /// has them, and otherwise builds a new entry, prefilling it for the first traveller of a
        /// signed-in user.
        /// </summary>
        async Task PassengerListView_ItemSelectedAsync(PassengerPartialInfo passengerPartialInfo)
        {
            // The tap is ignored while another handler is busy or when a PassengerDetailPage is
            // already on top, so a double tap does not push two pages.
            if (IsBusy || await PageService.GetPageServiceInstance.OnIsPageAlreadyPushedAtTheTopEvent(typeof(PassengerDetailPage)))
            {
                return;
            }

            try
            {
                using (new Busy(this))
                {
                    if (passengerPartialInfo != null)
                    {
                        currentPassengerPartialInfo = passengerPartialInfo;
                        bool isExistedPassenger = true;
                        // The match is by PassengerId, so a row is tied to saved details only
                        // after a callback has copied an id onto it.
                        PassengerDetailsViewModel passengerDetailsViewModel = EnteredPassangerInfoList?.Where(p => p.PassengerId == currentPassengerPartialInfo?.PassengerId).FirstOrDefault();
                        if (passengerDetailsViewModel == null)
                        {
                            isExistedPassenger = false;
                            // A new entry gets exactly one of the adult, child or infant flags, by
                            // comparing the row's PassengerType with the PassengerType enum names.
                            passengerDetailsViewModel = new PassengerDetailsViewModel()
                            {
                                IsPassengerAdult = currentPassengerPartialInfo.PassengerType == Enum.GetName(typeof(PassengerType), PassengerType.Adult) ? true : false,
                                IsPassengerChild = currentPassengerPartialInfo.PassengerType == Enum.GetName(typeof(PassengerType), PassengerType.Child) ? true : false,
                                IsPassengerInfant = currentPassengerPartialInfo.PassengerType == Enum.GetName(typeof(PassengerType), PassengerType.Infant) ? true : false,
                                PassengerType = currentPassengerPartialInfo.PassengerType,
                            };
                            // Only the first traveller is prefilled. Lookup failures are logged
                            // inside this try, and the page still opens with whatever was filled
                            // before the failure.
                            if (currentPassengerPartialInfo.IsThisTheFirstPassenger)
                            {
                                try
                                {
                                    // Use crediential information of sign in user
                                    if (Settings.Current.LoginType != null && Settings.Current.LoginType != Enum.GetName(typeof(LoginType), LoginType.Skip))
                                    {
                                        // A signed-in login other than Skip makes the page treat
                                        // the prefilled entry as an existing traveller.
                                        isExistedPassenger = true;
                                        passengerDetailsViewModel.FirstName = Settings.Current.FirstName;
                                        passengerDetailsViewModel.LastName = Settings.Current.LastName;
                                        passengerDetailsViewModel.Email = Settings.Current.EmailAddress;
                                        // Birth date and phone are copied only when set and not
                                        // equal to the literal "_birthDate" or "_phoneNumber".
                                        // Convert.ToDateTime with invariant culture throws on
                                        // unparseable text, which the inner catch logs.
                                        if (Settings.Current.BirthDate != null && Settings.Current.BirthDate != "_birthDate")
                                        {
                                            passengerDetailsViewModel.DateOfBirth = Settings.Current.BirthDate;
                                            passengerDetailsViewModel.DateOfBirthDate = Convert.ToDateTime(Settings.Current.BirthDate, CultureInfo.InvariantCulture);
                                        }
                                        if (Settings.Current.PhoneNumber != null && Settings.Current.PhoneNumber != "_phoneNumber")
                                        {
                                            passengerDetailsViewModel.PhoneNumber = Settings.Current.PhoneNumber;

                                            ICountryPhoneCodeService countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService());
                                            var countryCodes = await countryPhoneCodeService.GetCountryPhoneCodeAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                                            if (countryCodes != null)
                                            {
                                                if (countryCodes?.lstCountriesPhoneCode != null && countryCodes != null)
                                                {
                                                    if (countryCodes.lstCountriesPhoneCode?.Count > 0)
                                                    {
                                                        // The saved phone country code is looked up by Value
                                                        // in the country list. Without a match, the phone
                                                        // number is set but CountryCodeObj and CountryCode
                                                        // stay empty.
                                                        if (countryCodes.lstCountriesPhoneCode.Where(t => t.Value == Settings.Current.PhoneCountryCode).FirstOrDefault() != null)
                                                        {
                                                            passengerDetailsViewModel.CountryCodeObj = new CountryPhoneCode { Name = countryCodes.lstCountriesPhoneCode.Where(t => t.Value == Settings.Current.PhoneCountryCode)?.FirstOrDefault()?.Name, Value = Settings.Current.PhoneCountryCode };
                                                            // CountryCode takes the entry's Name, not its Value.
                                                            // The submit code later strips one leading '+' from
                                                            // this text.
                                                            passengerDetailsViewModel.CountryCode = passengerDetailsViewModel.CountryCodeObj.Name;
                                                        }
                                                    }
                                                }
                                            }
                                        }


                                        // The number comes from the profile's FlyerID. The program
                                        // is chosen only if the loyalty list has an entry whose
                                        // Value equals "ET", ignoring case.
                                        if (!string.IsNullOrEmpty(Settings.Current.FlyerID))
                                        {
                                            IFrequentFlyerProgramService frequentFlyerProgramService = new FrequentFlyerProgramService(new ApiFrequentFlyerProgramService());
                                            var frequentFlyerPrograms = await frequentFlyerProgramService.GetFrequentFlyerProgramsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                                            passengerDetailsViewModel.FrequentFlyerNumber = Settings.Current.FlyerID;
                                            if (frequentFlyerPrograms != null)
                                            {
                                                if (frequentFlyerPrograms?.lstLoyalityProgram != null && frequentFlyerPrograms != null)
                                                {
                                                    if (frequentFlyerPrograms.lstLoyalityProgram?.Count > 0)
                                                    {
                                                        if (frequentFlyerPrograms.lstLoyalityProgram.Where(t => t.Value.Equals("ET", StringComparison.OrdinalIgnoreCase)).FirstOrDefault() != null)
                                                        {
                                                            passengerDetailsViewModel.FrequentFlyerProgramObj = new FrequentFlyerProgram { Name = frequentFlyerPrograms.lstLoyalityProgram.Where(t => t.Value.Equals("ET", StringComparison.OrdinalIgnoreCase))?.FirstOrDefault()?.Name, Value = "ET" };
                                                            passengerDetailsViewModel.FrequentFlyerProgram = passengerDetailsViewModel.FrequentFlyerProgramObj.Name;
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, currentPassengerPartialInfo);
                                }

                            }
                        }

                        // Copied every time, including for reused entries, so the submit code can
                        // find the contact traveller through IsThisTheFirstPassenger.
                        passengerDetailsViewModel.IsThisTheFirstPassenger = currentPassengerPartialInfo.IsThisTheFirstPassenger;
                        // The callback runs when the page saves. It gives a new entry the next
                        // PassangerId, marks the row as entered and named, and merges the details
                        // through EnteredPassengerDetailedCommand.
                        PassengerDetailPage passengerDetailPage = new PassengerDetailPage(passengerDetailsViewModel, isExistedPassenger, passengerDetailsViewModel =>
                        {
                            // Only ids below 1 are replaced, so an entry that already has an id
                            // keeps it when edited again. For example, the first new traveller
                            // gets 1 and the counter moves to 2.
                            if (passengerDetailsViewModel?.PassengerId < 1)
                            {
                                passengerDetailsViewModel.PassengerId = PassangerId++;
                            }
                            // Finds the row by reference in PassengerPartialInfoList, using the
                            // current value of currentPassengerPartialInfo.
                            var index = PassengerPartialInfoList.IndexOf(currentPassengerPartialInfo);
                            PassengerPartialInfoList[index].IsPassengerInfoEntered = true;
                            PassengerPartialInfoList[index].IsPassengerNotEntered = false;
                            // The row label is "Last/First Middle". With no middle name it ends in
                            // a trailing space.
                            PassengerPartialInfoList[index].PassengerName = $"{passengerDetailsViewModel.LastName}/{passengerDetailsViewModel.FirstName} {passengerDetailsViewModel.MiddleName}";
                            PassengerPartialInfoList[index].PassengerId = passengerDetailsViewModel.PassengerId;
                            // The command is called after the row has been given the id, so the
                            // merge adds or updates the entry under that same PassengerId.
                            EnteredPassengerDetailedCommand.Execute(passengerDetailsViewModel);
                        })
                        {
                            BarBackgroundColor = Color.White
                        };
                        // The push is awaited inside the Busy block. The row tap is guarded again
                        // the next time by the top-page check above.
                        await PageService.GetPageServiceInstance.OnPushAsync(passengerDetailPage);

                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while preparing or pushing the page are logged with the tapped row, and
                // no page is opened.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, passengerPartialInfo);
            }
        }
    }
}
