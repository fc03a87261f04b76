/*
 * Builds the passenger-by-segment rows for a meal pre-order screen, marks which rows already have
 * a meal, and submits the chosen meals. PrepareViewModel fills the shared
 * PreOrderMealGlobalVariables save request with one SaveMealReq per segment and passenger. It also
 * marks rows from meals ordered earlier. OnAppearingPrepare rebuilds the rows from that shared
 * request's MealID values. Picking a row pushes its menu page, and tapping a label opens a popup
 * for the last picked row. The confirm command sends only entries with a MealID, or pushes an
 * email page when no contact email is known.
 */
using DallaVex.Shared;
using HtmlAgilityPack;
using Polly;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The same class is the page model and the row type: each row is a new instance made through
    /// the public constructor, so every row also creates its own services, commands and empty
    /// lists.
    /// </summary>
    public class PreOrderEligiblePaxViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the row's segment label, built as origin, " - ", destination, e.g. "AAA - BBB".
        /// </summary>
        private string originDesitnation;
        private int flightNumber;
        /// <summary>
        /// Holds only the segment's origin; the row builders set this field directly, so no change
        /// notification is raised for Departure there.
        /// </summary>
        private string departure;

        private string fullName;
        public string OriginDesitnation
        {
            get => originDesitnation;
            set
            {
                originDesitnation = value;
                SetPropertyChanged(nameof(OriginDesitnation));
            }
        }

        public bool IsFromTicket { get; set; }

        /// <summary>
        /// PrepareViewModel copies this value into the shared save request, and
        /// ConfirmButton_clicked reads the shared copy rather than this property.
        /// </summary>
        public string PNR
        {
            get => pNR;
            set
            {
                pNR = value;
                SetPropertyChanged(nameof(PNR));
            }
        }

        public int FlightNumber
        {
            get { return flightNumber; }
            set
            {
                flightNumber = value;
                SetPropertyChanged(nameof(FlightNumber));
            }
        }

        public string Departure
        {
            get { return departure; }
            set
            {
                departure = value;
                SetPropertyChanged(nameof(Departure));
            }
        }

        public string FullName
        {
            get { return fullName; }
            set
            {
                fullName = value;
                SetPropertyChanged(nameof(FullName));
            }
        }
        private string mealid;
        private string pNR;
        /// <summary>
        /// The row builders keep isMealSelected and isMealNotSelected as opposites; a new row
        /// starts as not selected.
        /// </summary>
        private bool isMealSelected;
        private bool isMealNotSelected;
        /// <summary>
        /// True only on the first passenger row of each segment, which marks where a new segment
        /// begins in the list.
        /// </summary>
        private bool showSegment;

        public string MealId
        {
            get { return mealid; }
            set
            {
                mealid = value;
                SetPropertyChanged(nameof(MealId));
            }
        }
        public bool IsMealSelected
        {
            get { return isMealSelected; }
            set
            {
                isMealSelected = value;
                SetPropertyChanged(nameof(IsMealSelected));
            }
        }

        public bool IsMealNotSelected
        {
            get { return isMealNotSelected; }
            set
            {
                isMealNotSelected = value;
                SetPropertyChanged(nameof(IsMealNotSelected));
            }
        }

        public bool ShowSegment
        {
            get { return showSegment; }
            set
            {
                showSegment = value;
                SetPropertyChanged(nameof(ShowSegment));
            }
        }

        List<PreOrderRequest> preOrderMealRequest;
        MealResponse preOrderMealMenuResponse;

        /// <summary>
        /// The row last picked from the list; StackLayoutTappedAsync hands it to the popup, so it
        /// is null until a row has been picked.
        /// </summary>
        PreOrderEligiblePaxViewModel selectedListItem;
        PreOrderEligiblePaxViewModel selectedPassenger;

        /// <summary>
        /// Rows are collected in this plain list and then copied into the observable collection in
        /// one assignment, so the bound collection is replaced once instead of changing per row.
        /// </summary>
        List<PreOrderEligiblePaxViewModel> preOrderEligibleList;
        ObservableCollection<PreOrderEligiblePaxViewModel> preOrderEligiblePaxList;


        public MealResponse PreOrderMealMenuResponse
        {
            get => preOrderMealMenuResponse;
            set
            {
                preOrderMealMenuResponse = value;
                SetPropertyChanged(nameof(PreOrderMealMenuResponse));
            }
        }
       
        public ICommand PassengerListViewItemSelectedCommand { get; private set; }

        public ICommand ConfirmButtonCommand { get; private set; }

        public ICommand TapCommand { get; private set; }

        IPreOrderMealService PreOrderMealService;
        IApiPreOrderMealService apiPreOrderMealService;
        
        public List<PreOrderRequest> PreOrderMealRequest
        {
            get
            {
                return preOrderMealRequest;
            }
            set
            {
                preOrderMealRequest = value;
                SetPropertyChanged(nameof(PreOrderMealRequest));
            }
        }
        

        public PreOrderEligiblePaxViewModel SelectedListItem
        {
            get { return selectedListItem; }
            set { SetPropertyChanged(ref selectedListItem, value); }
        }

        public List<PreOrderEligiblePaxViewModel> PreOrderEligibleList
        {
            get
            {
                return preOrderEligibleList;
            }
            set
            {
                preOrderEligibleList = value;
                SetPropertyChanged(nameof(PreOrderEligibleList));
            }
        }

        public PreOrderEligiblePaxViewModel SelectedPassenger
        {
            get => selectedPassenger;
            set
            {
                selectedPassenger = value;
                SetPropertyChanged(nameof(SelectedPassenger));
            }
        }

        public ObservableCollection<PreOrderEligiblePaxViewModel> PreOrderEligiblePaxList
        {
            get
            {
                return preOrderEligiblePaxList;
            }
            set
            {
                SetPropertyChanged(ref preOrderEligiblePaxList, value);
            }
        }

        /// <summary>
        /// PreOrderMealMenuResponse and PNR are not set here; callers must assign them before
        /// PrepareViewModel or OnAppearingPrepare, which read them without null checks on PaxList.
        /// </summary>
        public PreOrderEligiblePaxViewModel()
        {

            apiPreOrderMealService = new ApiPreOrderMealService();
            this.PreOrderMealService = new PreOrderMealService(apiPreOrderMealService);

            PreOrderEligiblePaxList = new ObservableCollection<PreOrderEligiblePaxViewModel>();
            PreOrderEligibleList = new List<PreOrderEligiblePaxViewModel>();

            // Every method these commands wrap catches and logs its own exceptions, so a failure
            // does not escape the command's async lambda.
            PassengerListViewItemSelectedCommand = new Command<PreOrderEligiblePaxViewModel>(async (passenger) => await PassengerListView_ItemSelectedAsync(passenger));

            ConfirmButtonCommand = new Command(async () => await ConfirmButton_clicked());

            TapCommand = new  Command<object>(async (obj) => await StackLayoutTappedAsync(obj));
            PreOrderMealRequest = new List<PreOrderRequest>();
        }

        /// <summary>
        /// PrepareViewModel must run before confirming, since it fills the shared save request that
        /// ConfirmButton_clicked and OnAppearingPrepare read.
        /// </summary>
        public async Task PrepareViewModel()
        {
            try
            {
                // A new list discards entries from any earlier run before the loop below refills
                // it.
                PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.SaveMealReq = new List<SaveMealReq>();
                PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.PNR = PNR;
                // The last name comes from the first passenger of the menu response; it stays null
                // when that response or its passenger list is null or empty.
                PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.LastName = PreOrderMealMenuResponse?.PaxList?.FirstOrDefault()?.lastName;
                // The contact email is taken from the first passenger in the shared eligible
                // response whose email flag is set; a null result later makes confirm push the
                // email page instead of saving.
                PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.PaxContactEmail = PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse.PaxList.Where(email => email.DoesPaxEmailExist).FirstOrDefault()?.email;
                this.PreOrderEligiblePaxList = new ObservableCollection<PreOrderEligiblePaxViewModel>();



                if (PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse.MealsPerSegment != null)
                {
                    if (PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse?.MealsPerSegment.Count > 0)
                    {
                        // This instance is always replaced by the new row before use, so it never
                        // reaches the list.
                        var preOrderMeal = new PreOrderEligiblePaxViewModel();
                        bool showSegment = false;
                        foreach (var meal in PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse.MealsPerSegment)
                        {
                            // Resetting per segment gives ShowSegment true only to the first
                            // passenger: with passengers A and B on segments X and Y, rows X/A and
                            // Y/A get true, X/B and Y/B get false.
                            showSegment = false;
                            // Segments with a null or empty availableMeals get no rows, but the
                            // SaveMealReq loop below walks
                            // PreOrderMealMenuResponse.MealsPerSegment without this filter and
                            // still adds entries for them.
                            if (meal?.availableMeals != null)
                            {
                                if (meal?.availableMeals.Count > 0)
                                {
                                    // A null PaxList throws here; the catch logs it and leaves the
                                    // shared request with its new empty entry list.
                                    foreach (var passenger in PreOrderMealMenuResponse.PaxList)
                                    {
                                        // The name joins first, middle and last with single
                                        // spaces, so an empty middle name gives two spaces, e.g.
                                        // "Ann  Lee"; the matching below compares exact strings. A
                                        // missing flight number makes the int cast throw, ending
                                        // the build through the catch.
                                        var paxViewModel = new PreOrderEligiblePaxViewModel
                                        {
                                            OriginDesitnation = meal?.FlightInfo?.Origin + " - " + meal?.FlightInfo?.Destination,
                                            departure = meal?.FlightInfo?.Origin,
                                            FullName = $"{passenger.firstName} {passenger.middleName} {passenger.lastName}",
                                            ShowSegment = !showSegment,
                                            IsMealNotSelected=true,
                                            isMealSelected=false,
                                            FlightNumber = (int)meal?.FlightInfo?.FlightNum

                                        };
                                        preOrderMeal = paxViewModel;
                                        showSegment = true;
                                       // Flags come from orders already on the booking; every
                                       // PreOrderExist entry is checked, so the last matching
                                       // entry decides the row's state.
                                       if(PreOrderMealMenuResponse.IsPreOrderExist==true)
                                        {
                                            foreach (var itemPNR in PreOrderMealMenuResponse.PreOrderExist)
                                            {
                                                // First rule: the same passenger name and the same
                                                // flight number compared as text.
                                                if ($"{passenger.firstName} {passenger.middleName} {passenger.lastName}" == itemPNR?.PaxName
                                                    && meal?.FlightInfo?.FlightNum.ToString() == itemPNR?.FlightNumber)
                                                {
                                                    // A MealID of 0 means no meal; the second flag is
                                                    // written to the field, which raises no
                                                    // notification, and the row is not yet in any bound
                                                    // collection.
                                                    preOrderMeal.IsMealSelected = itemPNR.MealID == 0 ? false : true; 
                                                    preOrderMeal.isMealNotSelected = preOrderMeal.IsMealSelected == true ? false : true;
                                                }

                                                else if ($"{passenger.firstName} {passenger.middleName} {passenger.lastName}" == itemPNR.PaxName && (meal.FlightInfo.Origin.Trim() == itemPNR.Origin.Trim()))
                                                {
                                                    // Second rule, reached when the flight number
                                                    // differs: both origins are trimmed, but only the
                                                    // segment's destination is, so a saved destination
                                                    // "BBB " does not match "BBB".
                                                    if (meal?.FlightInfo?.Destination.Trim() == itemPNR?.Destination)
                                                    {
                                                        preOrderMeal.IsMealSelected = itemPNR.MealID == 0 ? false : true;
                                                        preOrderMeal.isMealNotSelected = preOrderMeal.IsMealSelected == true ? false : true;
                                                    }

                                                }


                                            }

                                        }
                                        // Rows are added whether or not they matched, and this
                                        // method does not clear PreOrderEligibleList, so rows are
                                        // appended to whatever it already holds.
                                        this.PreOrderEligibleList.Add(preOrderMeal);
                                    }

                                }
                            }

                        }
                        // One entry per segment and passenger, e.g. 2 segments and 3 passengers
                        // give 6 entries; MealID is not set here, and confirm sends only entries
                        // whose MealID is non-zero.
                        foreach (var m in PreOrderMealMenuResponse.MealsPerSegment)
                        {
                            foreach (var presenger in PreOrderMealMenuResponse.PaxList)
                            {
                                // PaxName is built the same way as the row name so
                                // OnAppearingPrepare can match entries by exact string; PaxEmail
                                // is empty when the email flag is false or the email is empty.
                                // Arrival and Departure read FlightInfo without a null check.
                                var value = new SaveMealReq()
                                {
                                    Arrival = m.FlightInfo.Arrival,
                                    Departure = m.FlightInfo.Departure,
                                    Destination = m?.FlightInfo?.Destination,
                                    FlightNumber = m?.FlightInfo?.FlightNum.ToString(),
                                    Origin = m?.FlightInfo?.Origin,
                                    PaxName = $"{presenger.firstName} {presenger.middleName} {presenger.lastName}",
                                    SeatNumber = m?.FlightInfo?.SeatNo ?? "",
                                    PaxEmail = presenger.DoesPaxEmailExist && !string.IsNullOrEmpty(presenger.email) ? presenger?.email : "",
                                };
                                PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.SaveMealReq.Add(value);

                            }
                        }


                        // With no rows, the empty collection created at the top of the method
                        // stays bound.
                        if (this.PreOrderEligibleList != null && this.PreOrderEligibleList?.Count > 0)
                        {
                            this.PreOrderEligiblePaxList = new ObservableCollection<PreOrderEligiblePaxViewModel>(this.PreOrderEligibleList);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception is logged and the lists and shared request keep whatever was built
                // before it.
                Utility.ErrorLog<string>(exception, GetType().FullName, GetType().Name);
            }
        }

        /// <summary>
        /// Rebuilds the rows each time the page appears, taking selection state from MealID values
        /// in the shared save request instead of from earlier orders on the booking.
        /// </summary>
        internal async Task OnAppearingPrepare()
        {
            try
            {
                this.PreOrderEligiblePaxList = new ObservableCollection<PreOrderEligiblePaxViewModel>();
                this.PreOrderEligibleList = new List<PreOrderEligiblePaxViewModel>();
                // With no saved entries, both lists stay empty and no rows are shown.
                if (PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.SaveMealReq != null && PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.SaveMealReq.Count > 0)
                {
                    var preOrderMeal = new PreOrderEligiblePaxViewModel();
                    bool showSegment = false;
                    // Showing a segment's rows still depends on the shared eligible response,
                    // while the passengers come from PreOrderMealMenuResponse, the same sources
                    // PrepareViewModel used.
                    foreach (var meal in PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse.MealsPerSegment)
                    {
                        if (meal?.availableMeals != null && meal?.availableMeals.Count > 0)
                        {
                            showSegment = false;
                            foreach (var passenger in PreOrderMealMenuResponse.PaxList)
                            {
                                var paxViewModel = new PreOrderEligiblePaxViewModel
                                {
                                    OriginDesitnation = meal?.FlightInfo?.Origin + " - " + meal?.FlightInfo?.Destination,
                                    departure = meal?.FlightInfo?.Origin,
                                    FullName = $"{passenger.firstName} {passenger.middleName} {passenger.lastName}",
                                    ShowSegment = !showSegment,
                                    IsMealNotSelected=true,
                                    isMealSelected=false,
                                    FlightNumber = (int)meal?.FlightInfo?.FlightNum
                                };
                                preOrderMeal = paxViewModel;
                                showSegment = true;


                                // The flags are refreshed from the saved requests. Rows with no
                                // saved meal show as not selected.
                                if (PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.SaveMealReq != null)
                                {
                                    foreach (var itemPNR in PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.SaveMealReq)
                                    {
                                        if ($"{passenger.firstName} {passenger.middleName} {passenger.lastName}" == itemPNR.PaxName)
                                        {
                                            // Appending "" turns the flight number into the same
                                            // text that ToString gave when the entries were
                                            // created, so entries from PrepareViewModel match.
                                            if ((meal?.FlightInfo?.FlightNum + "") == itemPNR.FlightNumber)
                                            {
                                                // Every matching entry is checked, so if several
                                                // share a name and flight number, the last one
                                                // decides the flags.
                                                if (itemPNR.MealID != 0)
                                                {
                                                    preOrderMeal.IsMealSelected = true;
                                                    preOrderMeal.isMealNotSelected = false;
                                                }
                                                else
                                                {
                                                    preOrderMeal.IsMealSelected = false;
                                                    preOrderMeal.isMealNotSelected = true;
                                                }
                                            }

                                        }
                                    }
                                   
                                }
                               
                                // Rows with no matching entry keep the not-selected defaults from
                                // the initializer.
                                this.PreOrderEligibleList.Add(preOrderMeal);
                            }

                        }

                    }

                    // The observable collection is replaced only when rows were built; otherwise
                    // the empty one from the start of the method stays.
                    if (this.PreOrderEligibleList != null && this.PreOrderEligibleList?.Count > 0)
                    {
                        this.PreOrderEligiblePaxList = new ObservableCollection<PreOrderEligiblePaxViewModel>(this.PreOrderEligibleList);
                    }

                }

            }
            catch (Exception exception)
            {
                Utility.ErrorLog<string>(exception, GetType().FullName, GetType().Name);
            }

        }

        /// <summary>
        /// SelectedListItem is stored before navigating so a later label tap in
        /// StackLayoutTappedAsync opens its popup for this row.
        /// </summary>
        async Task PassengerListView_ItemSelectedAsync(PreOrderEligiblePaxViewModel passenger)
        {
            try
            {
                SelectedListItem = passenger;

                await PageService.GetPageServiceInstance.OnPushAsync(
                                 new PreOrderMealMenuPage(passenger));
            }
            catch (Exception exception)
            {
               Utility.ErrorLog<string>(exception, GetType().FullName, GetType().Name);
            }
        }

        async Task StackLayoutTappedAsync(object obj)
        {
            try
            {
                // GetType is compared exactly, so only a Label itself is handled and subclasses
                // are ignored; a null argument throws and is logged by the catch.
                if (obj.GetType() == typeof(Label))
                {
                    var label = (Label)obj;
                    var name = label.Text;
                    // The popup gets the last picked row and the tapped label's text, so tapping
                    // before any row was picked passes null as the row.
                    await PopupNavigation.Instance.PushAsync(new PreOrderPopupPage(SelectedListItem, name));
                }
            }
            catch (Exception exception)
            {
               Utility.ErrorLog<string>(exception, GetType().FullName, GetType().Name);
            }

        }
        /// <summary>
        /// Sends the chosen meals from the shared save request; Busy and HUD wrap the whole call
        /// and are disposed by their using blocks even when an exception is caught.
        /// </summary>
        async Task ConfirmButton_clicked()
        {
            using (new Busy(this))
            {
                try
                {
                    using (new HUD())
                    {
                        // When the PNR is empty or there are no entries, nothing is sent and no
                        // message is shown.
                        if (!string.IsNullOrEmpty(PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.PNR) && PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.SaveMealReq != null && PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.SaveMealReq.Count > 0)
                        {
                            PreOrderRequest preOrderMealRequest = new PreOrderRequest();
                            preOrderMealRequest.SaveMealReq = new List<SaveMealReq>();
                            foreach (var saveItem in PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.SaveMealReq)
                            {
                                // Only entries with a non-zero MealID are sent, e.g. 6 entries
                                // with 2 chosen meals give a request with 2.
                                if (saveItem.MealID != 0)

                                {

                                    preOrderMealRequest.SaveMealReq.Add(saveItem);

                                }

                            }
                            // A request with no chosen meals shows the no-change message instead
                            // of calling the service.
                            if (preOrderMealRequest != null && preOrderMealRequest.SaveMealReq.Count > 0)
                            {
                                preOrderMealRequest.PNR = PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.PNR;
                                preOrderMealRequest.LastName = PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.LastName;
                                // Without a contact email the request, already holding PNR, last
                                // name and chosen meals, is handed to the email page along with
                                // the shared from-ticket flag.
                                if (!string.IsNullOrEmpty(PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.PaxContactEmail))
                                {
                                    preOrderMealRequest.PaxContactEmail = PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.PaxContactEmail;
                                    var response = await PreOrderMealService.SaveSelectedMealAsync(Fusillade.Priority.UserInitiated, preOrderMealRequest, "Bearer OAUTH-TOKEN");
                                    // Enum.GetName yields the member name of OperationStatus.OK,
                                    // and the status is compared to it ignoring case.
                                    if (response != null && string.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                                    {
                                       
                                        // One result with ERROR status is enough to report a
                                        // failure for the whole request. A null status or result
                                        // list counts as no error.
                                        if (response.Operationresults?.Any(status => status.Status?.ToUpper() == Enum.GetName(typeof(OperationStatus), OperationStatus.ERROR)) == true)
                                            AppUserFreindlyMessage.UnknownErrorMessage();
                                        else
                                        {
                                            await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Confirmation, Resources.YourMealSelectionIsConfirmed, Resources.Ok);
                                            // The shared IsFromticket flag decides navigation, not
                                            // this class's IsFromTicket property: true pops one
                                            // page, false returns to the root page.
                                            if (PreOrderMealGlobalVariables.GetGlobalVariables.IsFromticket)
                                            {
                                                await PageService.GetPageServiceInstance.OnPopAsync();
                                            }
                                            else
                                                await PageService.GetPageServiceInstance.OnPopToRoot();
                                        }

                                    }
                                    else if (response?.MessageAPI != null)
                                        AppUserFreindlyMessage.StatusNotOkMessage(response.MessageAPI);
                                    else
                                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.ErrorHasOccuredPleaseTryAgain);

                                }
                                else
                                {
                                    await PageService.GetPageServiceInstance.OnPushAsync(
                                        new PreOrderMealEmailPage(preOrderMealRequest,PreOrderMealGlobalVariables.GetGlobalVariables.IsFromticket));
                                }
                            }
                            else
                            {
                                
                                 // Shown when entries exist but none has a meal chosen.
                                 AppUserFreindlyMessage.StatusNotOkMessage(Resources.YouHaveMadeNoChangeOnTheSegment);

                            }
                        }


                    }

                }
                catch (Exception exception)
                {
                   // Exceptions from the request, the service call or navigation are logged, and
                   // no message is shown to the user.
                   Utility.ErrorLog<string>(exception, GetType().FullName, GetType().Name);
                }
            }


        }
    }
}
