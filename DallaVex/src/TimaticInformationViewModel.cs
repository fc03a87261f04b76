/*
 * Backs a Xamarin.Forms screen where the user picks a departure airport, a destination, up to four
 * transit stops, a nationality, a residence country and a document type, then asks a
 * travel-document service for the entry rules. Bindable properties raise change notifications
 * through SetPropertyChanged, and a few also run attribute validation through ValidateProperty.
 * Each picker handler pushes a modal airport picker. The picker's callback writes the chosen
 * Airport and its code, short name and full name into display properties, recomputes the selection
 * flags and pops the modal. Transit stops are kept in two places, the single TransitAirport slot
 * and TransitAirportList with at most three entries, and the continue handler joins them in that
 * order into one request. PrepareTimaticInformation fills the nationality and country lists, which
 * start empty, and a successful continue pushes a details page built from the response.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Booking;
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using Fusillade;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex
{
    public class TimaticInformationViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing field for the destination text shown in the field. Unlike the other display
        /// strings, its property also runs attribute validation every time it is set.
        /// </summary>
        private string arrivalAirportFullName;
        private Color arrivalAirportCodeColor;
        private Color arrivalAirportNameColor;
        private string arrivalAirportCode;
        private string arrivalAirportName;
        /// <summary>
        /// Each Airport field stays null until its picker returns an airport. The code, name and
        /// full-name strings next to each one are separate display copies that hold placeholder
        /// text until the first pick.
        /// </summary>
        private Airport departureAirport;
        private Airport arrivalAirport;
        private string departureAirportCode;
        private string departureAirportName;
        private string departureAirportFullName;
        private string transitOne;
        private string transitTwo;
        private string transitThree;
        private string transitFourth;
        /// <summary>
        /// The single transit slot. When it has a code, that code is the first transit code in the
        /// request, ahead of every entry in TransitAirportList.
        /// </summary>
        private Airport transitAirport;
        private string transitAirportName;
        private string transitAirportCode;
        private string transitFullName;
        private Color transitCodeColor;
        private Color transitNameColor;
        /// <summary>
        /// Holds the most recent airport added through the list picker. The same object is appended
        /// to TransitAirportList, so right after a pick it is also the list's last entry.
        /// </summary>
        private Airport secondtransitAirport;
        private string secondtransitAirportName;
        private string secondtransitAirportCode;
        private string secondtransitFullName;
        private Color secondtransitCodeColor;
        private Color secondtransitNameColor;
        /// <summary>
        /// Used for placeholder text and for the labels of unchecked document types. Each reset in
        /// this class goes back to this value, and each pick or check turns the label black.
        /// </summary>
        public readonly Color inactiveFontColor = Color.FromHex("#9E9E9E");
        private Airport thirdtransitAirport;
        private string thirdtransitAirportName;
        private string thirdtransitAirportCode;
        private string thirdtransitFullName;
        private Color thirdtransitCodeColor;
        private Color thirdtransitNameColor;
        private Airport fourthtransitAirport;
        private string fourthtransitAirportName;
        private string fourthtransitAirportCode;
        private string fourthtransitFullName;
        private Color fourthtransitCodeColor;
        private Color fourthtransitNameColor;
        private Color departureAirportCodeColor;
        private Color departureAirportNameColor;
        /// <summary>
        /// Backing flag for whether the view shows the single transit slot as filled. The transit
        /// handlers and DeleteSelectedTimaticInformation decide when it flips.
        /// </summary>
        private bool isTransitAirportNotNull;
        private bool arrivalAirportHasError;
        private string arrivalAirportErrorMessage;
        private Color seamanTextColor;
        private Color normalTextColor;
        private Color diplomatTextColor;
        /// <summary>
        /// The chosen document group. It does not go into the request. The request carries
        /// IsSeamanChecked and IsDiplomatChecked instead, so a normal document is sent as both
        /// flags false.
        /// </summary>
        private DocumentGroup document;
        /// <summary>
        /// Every picker callback recomputes this at its end, each from a different pair of
        /// airports, so the value follows whichever picker closed last.
        /// </summary>
        private bool isOriginAndDestinationSelected;
        private bool isTransitAirportAdded;
        private string _country;
        /// <summary>
        /// The service fields are created once in the constructor. Every call made from this class
        /// passes Priority.UserInitiated and the same authorization string.
        /// </summary>
        private INationalityService nationalityService;
        private readonly IAirportService _iAirportService;
        private readonly ICountryService countryService;
        private ITimaticInformationService timaticInformation;
        private string _nationality;
        private string nationalityCode;
        private bool isDiplomatChecked;
        private bool isNormalChecked;
        /// <summary>
        /// Height of the transit list view. The add and delete paths keep it at 90 per entry.
        /// </summary>
        private int listViewHeight;
        private bool isSeamanChecked;
        /// <summary>
        /// Controls whether the add-transit button is shown. The list handler turns it off once the
        /// list reaches three entries.
        /// </summary>
        private bool isAddAnotherTransitAirport;
        /// <summary>
        /// Font sizes for the three document-type labels. The checked label uses 16 and the others
        /// use 14.
        /// </summary>
        private int normalFontSize;
        private int seamanFontSize;
        private int diplomatFontSize;
        private SelectedFullFlightDetails selectedFullFlightDetails = new SelectedFullFlightDetails();
        /// <summary>
        /// Public list that PrepareTimaticInformation fills with one PopupDataPickerModel per
        /// nationality. Entries are only appended there, and nothing in this class removes them.
        /// </summary>
        public List<PopupDataPickerModel> PopupNationalityPicker = new List<PopupDataPickerModel>();

        public string TransitOneAirportFullName
        {
            get => transitOne;
            set
            {
                transitOne = value;
                SetPropertyChanged();
            }
        }
        public string TransitTwoAirportFullName
        {
            get => transitTwo;
            set
            {
                transitTwo = value;
                SetPropertyChanged();
            }
        }
        public string TransitThirdAirportFullName
        {
            get => transitThree;
            set
            {
                transitThree = value;
                SetPropertyChanged();
            }
        }
        public string TransitFourthAirportFullName
        {
            get => transitFourth;
            set
            {
                transitFourth = value;
                SetPropertyChanged();
            }
        }
        /// <summary>
        /// The continue handler turns this on when no destination Airport is set and off once one
        /// is. Any arrival pick also turns it off.
        /// </summary>
        public bool ArrivalAirportHasError
        {
            get => arrivalAirportHasError;
            set
            {
                arrivalAirportHasError = value;
                SetPropertyChanged();
            }
        }
        /// <summary>
        /// Written only when the error flag becomes true. Turning the flag off leaves the last
        /// message text in place.
        /// </summary>
        public string ArrivalAirportErrorMessage
        {
            get => arrivalAirportErrorMessage;
            set
            {
                arrivalAirportErrorMessage = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Set true by a pick in the single transit picker. Clearing the slot or adding through the
        /// list picker sets it false, and DeleteSelectedTimaticInformation can set it true again.
        /// </summary>
        public bool IsTransitAirportNotNull
        {
            get { return isTransitAirportNotNull; }
            set
            {
                isTransitAirportNotNull = value;
                SetPropertyChanged();
            }
        }
        /// <summary>
        /// Written through the ref overload of SetPropertyChanged. The string and color properties
        /// instead store the field first and then call the parameterless overload.
        /// </summary>
        public Airport TransitAirport
        {
            get { return transitAirport; }
            set
            {
                SetPropertyChanged(ref transitAirport, value);
            }
        }
        /// <summary>
        /// Holds the placeholder resource text until a pick, then the picked airport's AirportCode.
        /// TransitAirportName gets AirportShortName and TransitAirportFullName gets AirportName.
        /// After a cancelled pick all three become null.
        /// </summary>
        public string TransitAirportCode
        {
            get { return transitAirportCode; }
            set
            {
                transitAirportCode = value;
                SetPropertyChanged();
            }
        }
        public string TransitAirportName
        {
            get { return transitAirportName; }
            set
            {
                transitAirportName = value;
                SetPropertyChanged();
            }
        }
        public string TransitAirportFullName
        {
            get { return transitFullName; }
            set
            {
                transitFullName = value;
                SetPropertyChanged();
            }
        }
        /// <summary>
        /// Turns black after any pick in the single transit picker and returns to the inactive
        /// color when the slot is cleared.
        /// </summary>
        public Color TransitAirportCodeColor
        {
            get => transitCodeColor;
            set
            {
                transitCodeColor = value;
                SetPropertyChanged();
            }
        }
        public Color TransitAirportNameColor
        {
            get => transitNameColor;
            set
            {
                transitNameColor = value;
                SetPropertyChanged();
            }
        }
        /// <summary>
        /// Text colors for the document-type toggles. Right after a check exactly one is black, and
        /// unchecking greys only the label that was toggled.
        /// </summary>
        public Color SeamanTextColor
        {
            get => seamanTextColor;
            set
            {
                seamanTextColor = value;
                SetPropertyChanged();
            }
        }
        public Color NormalTextColor
        {
            get => normalTextColor;
            set
            {
                normalTextColor = value;
                SetPropertyChanged();
            }
        }
        public Color DiplomatTextColor
        {
            get => diplomatTextColor;
            set
            {
                diplomatTextColor = value;
                SetPropertyChanged();
            }
        }
        /// <summary>
        /// Inside this class, names such as DocumentGroup.Normal resolve to static members of the
        /// DocumentGroup type even though a property has the same name. C# allows this when a
        /// member's name matches its own type.
        /// </summary>
        public DocumentGroup DocumentGroup
        {
            get => document;
            set
            {
                document = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Shares one object with the list entry added last. An in-place edit of that entry by
        /// TimaticItemSelected_Clicked therefore shows through this property too, while the display
        /// strings below keep their old text.
        /// </summary>
        public Airport SecondTransitAirport
        {
            get { return secondtransitAirport; }
            set
            {
                SetPropertyChanged(ref secondtransitAirport, value);
            }
        }
        /// <summary>
        /// Display copies of the latest list pick, starting as the TransitTwo placeholder. Every
        /// add overwrites them, and deleting entries never resets them.
        /// </summary>
        public string SecondTransitAirportCode
        {
            get { return secondtransitAirportCode; }
            set
            {
                secondtransitAirportCode = value;
                SetPropertyChanged();
            }
        }
        public string SecondTransitAirportName
        {
            get { return secondtransitAirportName; }
            set
            {
                secondtransitAirportName = value;
                SetPropertyChanged();
            }
        }
        public string SecondTransitAirportFullName
        {
            get { return secondtransitFullName; }
            set
            {
                secondtransitFullName = value;
                SetPropertyChanged();
            }
        }
        public Color SecondTransitAirportCodeColor
        {
            get => secondtransitCodeColor;
            set
            {
                secondtransitCodeColor = value;
                SetPropertyChanged();
            }
        }
        public Color SecondTransitAirportNameColor
        {
            get => secondtransitNameColor;
            set
            {
                secondtransitNameColor = value;
                SetPropertyChanged();
            }
        }
        /// <summary>
        /// Required is checked against the text shown in the field. The constructor puts the
        /// placeholder text there, so this attribute passes even before any destination is picked.
        /// The real check is on ArrivalAirport in the continue handler.
        /// </summary>
        [Display(Name = "Destination_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "ArrivalAirportIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string ArrivalAirportFullName
        {
            get { return arrivalAirportFullName; }
            set
            {
                arrivalAirportFullName = value;
                SetPropertyChanged();
                // Runs on every assignment. That includes the placeholder set in the constructor
                // and the null full name written after a cancelled destination pick.
                ValidateProperty(value);
            }
        }
        /// <summary>
        /// The continue handler validates this property by name. It holds the placeholder text
        /// until the first destination pick and the picked code afterwards.
        /// </summary>
        public string ArrivalAirportCode
        {
            get { return arrivalAirportCode; }
            set
            {
                arrivalAirportCode = value;
                SetPropertyChanged();
            }
        }
        public string ArrivalAirportName
        {
            get { return arrivalAirportName; }
            set
            {
                arrivalAirportName = value;
                SetPropertyChanged();
            }
        }
        public Color ArrivalAirportCodeColor
        {
            get => arrivalAirportCodeColor;
            set
            {
                arrivalAirportCodeColor = value;
                SetPropertyChanged();
            }
        }
        public Color ArrivalAirportNameColor
        {
            get => arrivalAirportNameColor;
            set
            {
                arrivalAirportNameColor = value;
                SetPropertyChanged();
            }
        }
        /// <summary>
        /// This is the value that decides whether a destination was chosen. The continue handler
        /// tests it for null and reads its AirportCode for the request.
        /// </summary>
        public Airport ArrivalAirport
        {
            get { return arrivalAirport; }
            set { SetPropertyChanged(ref arrivalAirport, value); }
        }

        /// <summary>
        /// Optional for the request. When it is null, the request's DepartureAirport is null too.
        /// </summary>
        public Airport DepartureAirport
        {
            get { return departureAirport; }
            set { SetPropertyChanged(ref departureAirport, value); }
        }
        public string DepartureAirportCode
        {
            get { return departureAirportCode; }
            set
            {
                departureAirportCode = value;
                SetPropertyChanged();
            }
        }
        public string DepartureAirportName
        {
            get { return departureAirportName; }
            set
            {
                departureAirportName = value;
                SetPropertyChanged();
            }
        }
        public string DepartureAirportFullName
        {
            get { return departureAirportFullName; }
            set
            {
                departureAirportFullName = value;
                SetPropertyChanged();
            }
        }
        public Color DepartureAirportCodeColor
        {
            get => departureAirportCodeColor;
            set
            {
                departureAirportCodeColor = value;
                SetPropertyChanged();
            }
        }
        public Color DepartureAirportNameColor
        {
            get => departureAirportNameColor;
            set
            {
                departureAirportNameColor = value;
                SetPropertyChanged();
            }
        }
        public bool HasChange { get; set; }

        public string PrevArrivalAirport { get; set; }
        public string PrevDepartureAirport { get; set; }
        /// <summary>
        /// Which airports are checked depends on the caller. Departure and destination picks test
        /// DepartureAirport, the single transit pick tests TransitAirport, and the list pick tests
        /// SecondTransitAirport, each together with ArrivalAirport.
        /// </summary>
        public bool IsOriginAndDestinationSelected
        {
            get { return isOriginAndDestinationSelected; }
            set
            {
                isOriginAndDestinationSelected = value;
                SetPropertyChanged();
            }
        }
        /// <summary>
        /// Set true by every transit pick, every list add, and an in-place edit while the list is
        /// under the cap. Apart from the constructor, nothing in this class sets it back to false,
        /// not even clearing the slot or deleting list entries.
        /// </summary>
        public bool IsTransitAirportAdded
        {
            get { return isTransitAirportAdded; }
            set
            {
                isTransitAirportAdded = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Not assigned in this class. Its Value becomes ResidenceCountry in the request, and a
        /// null CountryObj sends null.
        /// </summary>
        public Country CountryObj { get; set; }
        /// <summary>
        /// PrepareTimaticInformation replaces this only when the service returns a non-empty
        /// country list.
        /// </summary>
        public List<Country> CountryList { get; set; }
        /// <summary>
        /// Carries only a Display attribute, while Nationality also carries Required.
        /// </summary>
        [Display(Name = "CountryofResidence", ResourceType = typeof(Resources))]
        public string Country
        {
            get => _country;
            set
            {
                SetPropertyChanged(ref _country, value);
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Replaced as a whole on each load. A null service response gives an empty list.
        /// </summary>
        public List<Nationality> NationalityList { get; set; }
        /// <summary>
        /// Not assigned in this class. The request is built from NationalityCode, not from this
        /// object.
        /// </summary>
        public Nationality NationalityObj { get; set; }
        [Display(Name = "Nationality_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "NationalityIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string Nationality
        {
            // Leading and trailing spaces are trimmed on read, so validation and the request both
            // see the trimmed value.
            get => _nationality?.Trim();
            set
            {
                SetPropertyChanged(ref _nationality, value);
                // The setter passes the untrimmed value to ValidateProperty. The continue handler
                // later validates the trimmed getter value.
                ValidateProperty(value);
            }
        }
        public string NationalityCode
        {
            // Trimmed on read. This code is what goes into the request as Nationality, not the
            // display name.
            get => nationalityCode?.Trim();
            set
            {
                SetPropertyChanged(ref nationalityCode, value);
                // The continue handler validates only Nationality. This code is sent as it stands,
                // after trimming.
                ValidateProperty(value);
            }
        }
        /// <summary>
        /// Sent as IsDiplomat in the request.
        /// </summary>
        public bool IsDiplomatChecked
        {
            get { return isDiplomatChecked; }
            set
            {
                isDiplomatChecked = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Not sent in the request. Only the seaman and diplomat flags are.
        /// </summary>
        public bool IsNormalChecked
        {
            get { return isNormalChecked; }
            set
            {
                isNormalChecked = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Written only as TransitAirportList.Count times 90, in the add path and the delete path.
        /// </summary>
        public int ListViewHeight
        {
            get { return listViewHeight; }
            set
            {
                listViewHeight = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Sent as IsSeaman in the request.
        /// </summary>
        public bool IsSeamanChecked
        {
            get { return isSeamanChecked; }
            set
            {
                isSeamanChecked = value;
                SetPropertyChanged();
            }
        }
        public bool IsAddAnotherTransitAirport
        {
            get { return isAddAnotherTransitAirport; }
            set
            {
                isAddAnotherTransitAirport = value;
                SetPropertyChanged();
            }
        }
        /// <summary>
        /// Private auto-property holding the list. The public property raises a notification only
        /// when the whole collection is replaced. Adds and removes are reported by
        /// ObservableCollection itself.
        /// </summary>
        ObservableCollection<Airport> transitAirportList { get; set; }
        public ObservableCollection<Airport> TransitAirportList
        {
            get
            {
                return transitAirportList;
            }
            set
            {
                transitAirportList = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// The continue handler assigns a new, empty collection here each time, before the request
        /// is sent.
        /// </summary>
        ObservableCollection<TimaticVisaAndHealthResponse> sectionInformation { get; set; }
        public ObservableCollection<TimaticVisaAndHealthResponse> TimaticSectionInformation
        {
            get
            {
                return sectionInformation;
            }
            set
            {
                sectionInformation = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// The toggle handlers set all three sizes. The constructor sets only this one, matching
        /// normal being checked at start.
        /// </summary>
        public int NormalFontSize
        {
            get => normalFontSize;
            set
            {
                normalFontSize = value;
                SetPropertyChanged();
            }
        }
        public int SeamanFontSize
        {
            get => seamanFontSize;
            set
            {
                seamanFontSize = value;
                SetPropertyChanged();
            }
        }

        public int DiplomatFontSize
        {
            get => diplomatFontSize;
            set
            {
                diplomatFontSize = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Sets the initial screen state: a normal document, no transit airports, and each airport
        /// field holding its placeholder text in the inactive grey. The placeholders count as
        /// "nothing chosen" only through the Airport objects, which stay null here.
        /// </summary>
        public TimaticInformationViewModel()
        {
            NormalFontSize = 16;
            IsSeamanChecked = false;
            IsDiplomatChecked = false;
            IsAddAnotherTransitAirport = false;
            IsTransitAirportAdded = false;
            DocumentGroup = DocumentGroup.Normal;
            TransitAirportList = new ObservableCollection<Airport>();
            NationalityList = new List<Nationality>();
            // The nationality and Timatic API services are created with null, while the country
            // and airport services receive Keys.MicroServiceUrl.
            IApiNationalityService apiNationalityService = new ApiNationalityService(null);
            nationalityService = new NationalityService(apiNationalityService);
            countryService = new CountryService(new ApiCountryService(Keys.MicroServiceUrl));
            CountryList = new List<Country>();
            IApiService apiService = new ApiService(Keys.MicroServiceUrl);
            // Used only for the default-airport lookup inside the departure and transit picker
            // callbacks.
            _iAirportService = new AirportService(apiService);
            // Each picker command takes the airport type string from the command parameter. Each
            // of these handlers opens nothing when that string is null or empty.
            OnDepartureAirportPickerButtonClickedCommand = new Command<string>(async (string airportType) => await SelectDepartureAirportButton_Clicked(airportType));
            OnTransitAirportPickerButtonClickedCommand = new Command<string>(async (string airportType) => await SelectTransitAirportButton_Clicked(airportType));
            OnSecondTransitAirportPickerButtonClickedCommand = new Command<string>(async (string airportType) => await SelectSecondTransitAirportButton_Clicked(airportType));
            OnArrivalAirportPickerButtonClickedCommand = new Command<string>(async (string airportType) => await SelectArrivalAirportButton_Clicked(airportType));
            // The document-type commands take no parameter and run synchronously.
            SeamanCheckedCommand = new Command(() => SeamanChecked_Clicked());
            NormalCheckedCommand = new Command(() => NormalChecked_Clicked());
            DiplomatCheckedCommand = new Command(() => DiplomatChecked_Clicked());
            TransitAirportNull = new Command(() => TransitAirport_Clicked());
            // The add button reuses the same handler as the second transit picker, so every extra
            // transit airport goes through the three-entry cap.
            AddAnotherTransitAirport = new Command<string>(async (string airportType) => await SelectSecondTransitAirportButton_Clicked(airportType));
            // Receives the tapped row's Airport and opens a picker to replace that entry in place.
            TimaticItemSelectedCommand = new Command<Airport>(async (Airport airport) => await TimaticItemSelected_Clicked(airport));
            // The command parameter is ignored. The handler reads everything it needs from this
            // view model's properties.
            ContineButtonCommand = new Command(async (object airportType) => await ContineButton_Clicked());
            // The code, name and full name of each slot all start as the same resource text, so
            // the view shows the placeholder whichever of the three it binds.
            DepartureAirportCode = Resources.Departure;
            DepartureAirportName = Resources.Departure;
            DepartureAirportFullName = Resources.Departure;
            DepartureAirportCodeColor = inactiveFontColor;
            DepartureAirportNameColor = inactiveFontColor;
            ArrivalAirportCode = Resources.Destination_Star;
            ArrivalAirportName = Resources.Destination_Star;
            ArrivalAirportFullName = Resources.Destination_Star;
            ArrivalAirportNameColor = inactiveFontColor;
            TransitAirportNameColor = inactiveFontColor;
            TransitAirportCode = Resources.TransitAirport;
            TransitAirportName = Resources.TransitAirport;
            TransitAirportFullName = Resources.TransitAirport;
            // The second slot's placeholder is TransitTwo. Its colors are not set until the first
            // list pick.
            SecondTransitAirportCode = Resources.TransitTwo;
            SecondTransitAirportName = Resources.TransitTwo;
            SecondTransitAirportFullName = Resources.TransitTwo;
            NormalTextColor = Color.Black;
            // Normal starts checked with the larger font, matching DocumentGroup.Normal set above.
            // The seaman and diplomat toggles start unchecked and grey.
            IsNormalChecked = true;
            // Created only after IsNormalChecked is set, but nothing before this line uses it, so
            // the order does not matter.
            ITimaticInformationApiService timaticApiService = new TimaticInformationApiService(null);
            timaticInformation = new TimaticInformationService(timaticApiService);
            SeamanTextColor = inactiveFontColor;
            DiplomatTextColor = inactiveFontColor;
        }

        /// <summary>
        /// Every command that is assigned is assigned once in the constructor. The private setters
        /// keep code outside this class from replacing them.
        /// </summary>
        public ICommand TransitAirportNull { get; private set; }
        public ICommand AddAnotherTransitAirport { get; private set; }
        public ICommand DiplomatCheckedCommand { get; private set; }
        public ICommand NormalCheckedCommand { get; private set; }
        public ICommand SeamanCheckedCommand { get; private set; }
        public ICommand OnTransitAirportPickerButtonClickedCommand { get; private set; }
        public ICommand OnSecondTransitAirportPickerButtonClickedCommand { get; private set; }
        public ICommand OnThirdTransitAirportPickerButtonClickedCommand { get; private set; }
        public ICommand OnFourthTransitAirportPickerButtonClickedCommand { get; private set; }
        public ICommand OnDepartureAirportPickerButtonClickedCommand { get; private set; }
        public ICommand OnArrivalAirportPickerButtonClickedCommand { get; private set; }
        public ICommand ContineButtonCommand { get; private set; }
        public ICommand TimaticItemSelectedCommand { get; private set; }
        /// <summary>
        /// Opens the picker to replace an existing transit entry in place. The IsBusy guard stops a
        /// second tap from opening another modal while one is in progress.
        /// </summary>
        public async Task TimaticItemSelected_Clicked(Airport airport)
        {
            if (IsBusy)
                return;

            // Disposing Busy at the end of the using block clears the busy state, whether the push
            // completes or throws.
            using (new Busy(this))
            {
                // An entry without a code cannot be matched in the list, so no picker is opened
                // for it.
                if (!string.IsNullOrEmpty(airport.AirportCode))
                {
                    // The picker gets the current destination and, as its previous departure, the
                    // single transit airport, whichever list entry is being edited.
                    IAZDepartureAirport airports = new AZAirport();
                    airports.SelectedArrivalAirport = ArrivalAirport;
                    airports.PrevDepartureAirport = TransitAirport;
                    // The tapped entry's code and name seed the picker. Unlike the add handler, no
                    // list of existing transit codes is passed as the last argument.
                    AirportPickerTabbedPage destinationAirportPickerPage =
                          new AirportPickerTabbedPage(
                                                       airports,
                                                       async (Airport selectedAirport) =>
                                                       {
                                                           if (selectedAirport is object)
                                                           {
                                                               // Every entry whose code equals the tapped entry's
                                                               // code is overwritten field by field. The entry
                                                               // keeps its place in the list rather than being
                                                               // removed and re-added, so the order of transit
                                                               // codes sent to the service does not change.
                                                               TransitAirportList.Where(selectedairport => selectedairport.AirportCode == airport.AirportCode)
                                                                                              .ForEach(updateAirport =>
                                                                                              {
                                                                                                  // Fifteen fields are copied, from AirportCode down
                                                                                                  // to DisplayMessage. Any Airport member not named
                                                                                                  // here keeps the old entry's value.
                                                                                                  updateAirport.AirportCode = selectedAirport.AirportCode;
                                                                                                  updateAirport.AirportId = selectedAirport.AirportId;
                                                                                                  updateAirport.AirportName = selectedAirport.AirportName;
                                                                                                  updateAirport.AirportNameEN = selectedAirport.AirportNameEN;
                                                                                                  updateAirport.AirportShortName = selectedAirport.AirportShortName;
                                                                                                  updateAirport.ArrivalAirportDisalowedCodes = selectedAirport.ArrivalAirportDisalowedCodes;
                                                                                                  updateAirport.DepartureAirportDisalowedCodes = selectedAirport.DepartureAirportDisalowedCodes;
                                                                                                  updateAirport.CountryCode = selectedAirport.CountryCode;
                                                                                                  updateAirport.FavoriteColor = selectedAirport.FavoriteColor;
                                                                                                  updateAirport.IsArrivalAirportOnly = selectedAirport.IsArrivalAirportOnly;
                                                                                                  updateAirport.IsBirthDateRequired = selectedAirport.IsBirthDateRequired;
                                                                                                  updateAirport.IsDomestic = selectedAirport.IsDomestic;
                                                                                                  updateAirport.IsDepartureAirportOnly = selectedAirport.IsDepartureAirportOnly;
                                                                                                  updateAirport.IsRecent = selectedAirport.IsRecent;
                                                                                                  updateAirport.DisplayMessage = selectedAirport.DisplayMessage;
                                                                                              });
                                                           }
                                                           // The modal is closed even when the picker returns
                                                           // no airport. In that case the list is left as it
                                                           // was.
                                                           await PageService.GetPageServiceInstance.OnPopModalAsync();
                                                       },
                                                       airport?.AirportCode,
                                                       airport?.AirportName,
                                                       true,
                                                       false,
                                                       null,
                                                       null
                                                     );

                    // Same title as the other transit pickers, so an edit and an add look alike to
                    // the user.
                    destinationAirportPickerPage.Title = Resources.TransitAirport;
                    await PageService.GetPageServiceInstance.OnPushModalAsync(destinationAirportPickerPage);
                    // At most three entries are kept in the transit list, so the add button stays
                    // visible after an edit while the list is below that cap.
                    if (TransitAirportList.Count >= 0 && TransitAirportList.Count < 3)
                    {
                        // Both flags are set after the push, whether or not the user changes the
                        // entry.
                        IsAddAnotherTransitAirport = true;
                        IsTransitAirportAdded = true;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the single transit slot back to its placeholder. TransitAirport becomes an empty
        /// Airport rather than null, and its null code keeps it out of the request.
        /// </summary>
        private void TransitAirport_Clicked()
        {
            TransitAirportCode = Resources.TransitAirport;
            TransitAirportName = Resources.TransitAirport;
            TransitAirportFullName = Resources.TransitAirport;
            TransitAirportCodeColor = inactiveFontColor;
            TransitAirportCodeColor = inactiveFontColor;
            TransitAirportNameColor = inactiveFontColor;
            IsTransitAirportNotNull = false;
            // Turning this off hides the add button even when the list still has room. The next
            // single transit pick or a deletion shows it again.
            IsAddAnotherTransitAirport = false;
            TransitAirport = new Airport();
        }
        /// <summary>
        /// No command in this class is wired to this method. It takes the Airport of the row to
        /// remove and matches by code, so when two entries share a code the earlier one goes.
        /// </summary>
        public void DeleteSelectedTimaticInformation(Airport airport)
        {
            // Only the first entry with a matching code is removed. If none matches,
            // FirstOrDefault yields null and Remove simply returns false, leaving the list
            // unchanged.
            TransitAirportList.Remove(TransitAirportList.Where(airports => airports.AirportCode == airport.AirportCode).FirstOrDefault());

            // The height is kept in step with the row count at 90 units per row, the same factor
            // used when an entry is added. For example, going from three entries to two takes it
            // from 270 to 180.
            ListViewHeight = TransitAirportList.Count * 90;
            // The blank Airport left by TransitAirport_Clicked is not null, so after a clear it
            // also counts as set here and turns the flag on.
            if (TransitAirportList.Count == 0 && TransitAirport != null)
            {
                IsTransitAirportNotNull = true;
            }
            // Removing an entry always leaves fewer than three, so the add button comes back.
            if (TransitAirportList.Count < 3)
            {
                // Only the add flag is restored here. IsTransitAirportAdded stays as it was, even
                // when the list becomes empty.
                IsAddAnotherTransitAirport = true;
            }
        }
        /// <summary>
        /// Loads the nationality and country lists for the pickers. When offline it shows the
        /// network message and returns, leaving the lists as they were.
        /// </summary>
        public async Task PrepareTimaticInformation()
        {
            // Unlike the pick and continue handlers, this method does not return early when IsBusy
            // is already set.
            using (new Busy(this))
            {
                try
                {
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }
                    // One HUD covers both service calls, which run one after the other. An
                    // exception from the nationality call skips the country call, because the
                    // catch is outside both.
                    using (var hud = new HUD())
                    {
                        var nationalityResponse = await nationalityService.GetNationalitiesAsync(Priority.UserInitiated,
                                                                                                 "Bearer OAUTH-TOKEN");

                        // A null response leaves an empty nationality list, so the picker opens
                        // with nothing to choose rather than failing.
                        if (nationalityResponse != null)
                        {
                            // If lstNationality is null, the List constructor throws
                            // ArgumentNullException, and the catch below logs it.
                            NationalityList = new List<Nationality>(nationalityResponse.lstNationality);
                            foreach(var nationality in NationalityList)
                            {
                                // Each popup entry copies five fields: Id, Name, Value, NameEN and
                                // ThreeDigitCountryCode.
                                PopupNationalityPicker.Add(new PopupDataPickerModel() { Id= nationality.Id, Name= nationality.Name, Value= nationality.Value, NameEN= nationality.NameEN, ThreeDigitCountryCode= nationality.ThreeDigitCountryCode});
                            }
                        }
                        else
                        {
                            NationalityList = new List<Nationality>();
                        }
                        // Runs after the nationality list and the popup entries have been updated.
                        var countryResponse = await countryService.GetCountriesAsync(Priority.UserInitiated,
                                                                                     "Bearer OAUTH-TOKEN");

                        if (countryResponse != null)
                        {
                            // The country list is replaced only when the response holds at least
                            // one country. Otherwise the previous list stays.
                            if (countryResponse?.lstCountriesDetail?.Count > 0)
                            {
                                // Copied into a new List, so later changes to the response's list
                                // do not reach CountryList.
                                CountryList = new List<Country>(countryResponse.lstCountriesDetail);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed. Disposing Busy still clears the busy state,
                    // so the screen remains usable.
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                }
            }
        }

        /// <summary>
        /// Checking one document type unchecks the other two and sets DocumentGroup. Unchecking
        /// leaves DocumentGroup as it was and can leave no type checked at all. The checked type is
        /// shown at size 16 and the others at 14.
        /// </summary>
        void SeamanChecked_Clicked()
        {
            // The check branch below sets every flag, color and size for all three types. The
            // uncheck branch in the else touches only this type.
            if (!IsSeamanChecked)
            {
                IsSeamanChecked = true;
                IsNormalChecked = false;
                IsDiplomatChecked = false;
                SeamanTextColor = Color.Black;
                SeamanFontSize = 16;
                NormalFontSize = 14;
                DiplomatFontSize = 14;
                NormalTextColor = inactiveFontColor;
                DiplomatTextColor = inactiveFontColor;
                DocumentGroup = DocumentGroup.Seaman;
            }
            else
            {
                // The other two labels are already grey at size 14, so after unchecking no label
                // is black.
                SeamanTextColor = inactiveFontColor;
                IsSeamanChecked = false;
                SeamanFontSize = 14;
            }
        }
        /// <summary>
        /// Same rule as the seaman toggle. Unchecking does not reset DocumentGroup.
        /// </summary>
        void NormalChecked_Clicked()
        {
            // At start IsNormalChecked is true, so the first tap on normal goes to the else branch
            // and unchecks it.
            if (!IsNormalChecked)
            {
                IsNormalChecked = true;
                IsSeamanChecked = false;
                IsDiplomatChecked = false;
                SeamanTextColor = inactiveFontColor;
                NormalTextColor = Color.Black;
                SeamanFontSize = 14;
                NormalFontSize = 16;
                DiplomatFontSize = 14;
                DiplomatTextColor = inactiveFontColor;
                DocumentGroup = DocumentGroup.Normal;
            }
            else
            {
                IsNormalChecked = false;
                NormalTextColor = inactiveFontColor;
                // DocumentGroup stays Normal here, even though no type is checked any more.
                NormalFontSize = 14;

            }
        }
        /// <summary>
        /// Same rule as the seaman toggle. Unchecking does not reset DocumentGroup.
        /// </summary>
        void DiplomatChecked_Clicked()
        {
            if (!IsDiplomatChecked)
            {
                IsDiplomatChecked = true;
                IsSeamanChecked = false;
                IsNormalChecked = false;
                // Each setter here only stores its value and raises a notification, so setting
                // DocumentGroup before the colors and sizes gives the same result as setting it
                // last.
                DocumentGroup = DocumentGroup.Diplomat;
                SeamanTextColor = inactiveFontColor;
                NormalTextColor = inactiveFontColor;
                DiplomatTextColor = Color.Black;
                SeamanFontSize = 14;
                NormalFontSize = 14;
                DiplomatFontSize = 16;
            }
            else
            {
                // DocumentGroup stays Diplomat after this, while the request is sent with
                // IsDiplomat false.
                IsDiplomatChecked = false;
                DiplomatTextColor = inactiveFontColor;
                DiplomatFontSize = 14;
            }
        }

        /// <summary>
        /// Steps run in this order: connectivity, destination, attribute validation, then the
        /// request. Each failing step returns before any network call is made.
        /// </summary>
        async Task ContineButton_Clicked()
        {
            // Returns at once while a picker handler holds the busy state.
            if (IsBusy)
            {
                return;
            }
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                // The destination error is shown through its own flag and message. This is
                // separate from the attribute validation that HasErrors reports just below.
                if (ArrivalAirport == null)
                {
                    // Setting the flag does not stop this method. The HasErrors check below
                    // decides whether it goes on.
                    ArrivalAirportHasError = true;
                    ArrivalAirportErrorMessage = Resources.DestinationAirportIsRequired;
                }
                else
                {
                    ArrivalAirportHasError = false;
                }
                //Validate Nationality
                ValidateProperty(Nationality, nameof(Nationality));

                //Validate ArrivalAirport.
                ValidateProperty(ArrivalAirportCode, nameof(ArrivalAirportCode));
                // When validation fails, the view scrolls to the first invalid field and no
                // request is sent.
                if (HasErrors)
                {
                    // HasErrors reflects the two ValidateProperty calls just above. Nationality is
                    // passed through its trimmed getter, so a value of only spaces, such as "  ",
                    // becomes "" and fails Required, which rejects empty strings by default.
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }

                // The request lists the single transit airport first, then the list entries in
                // their display order. For example, one transit airport plus two list entries
                // gives three codes.
                var listTransitAirport = new List<string>();
                // The collection is replaced before the request goes out, so an earlier result is
                // not left in place when this request fails.
                TimaticSectionInformation = new ObservableCollection<TimaticVisaAndHealthResponse>();
                // A transit airport without a code, such as the blank one set when the slot is
                // cleared, is left out of the request.
                if (TransitAirport?.AirportCode is object)
                {
                    listTransitAirport.Add(TransitAirport.AirportCode);
                }
                // List entries follow the single slot in list order. Unlike the single slot, a
                // list entry is added even when its code is null.
                if (this.TransitAirportList != null && this.TransitAirportList.Count > 0)
                {
                    foreach (var airport in TransitAirportList)
                    {
                        listTransitAirport.Add(airport.AirportCode);
                    }
                }

                // ArrivalAirport.AirportCode is read directly. DepartureAirport and CountryObj are
                // optional and become null in the request when absent, and the list built above is
                // always sent, empty when no transit airport was chosen.
                var timaticInformationRequest = new TimaticVisaAndHealthRequest
                {
                    ArrivalAirport = ArrivalAirport.AirportCode,
                    DepartureAirport = DepartureAirport is object ? DepartureAirport.AirportCode : null,
                    ResidenceCountry = CountryObj is object ? CountryObj?.Value : null,
                    Nationality = NationalityCode,
                    TransitAirport = listTransitAirport is object ? listTransitAirport : null,
                    IsSeaman = IsSeamanChecked,
                    IsDiplomat = IsDiplomatChecked
                };
                if (timaticInformationRequest is object)
                {
                    // The HUD covers the service call and the handling of its response, including
                    // the push of the details page.
                    using (var hud = new HUD())
                    {
                        // The request goes out in one call. Any exception it raises is caught by
                        // the outer catch below.
                        var timaticResponse = await timaticInformation.GetTimaticInformationAsync(Priority.UserInitiated,
                                                                                                  timaticInformationRequest,
                                                                                                  "Bearer OAUTH-TOKEN");
                        // The details page opens only when the response carries at least one
                        // document country entry. Anything less shows the null-value message.
                        if (timaticResponse is object && timaticResponse?.DocumentCountryInfos is object && timaticResponse.DocumentCountryInfos.Count > 0)
                        {
                            if (timaticResponse.StatusAPI is object)
                            {
                                // The status is compared with the Warning and Success enum names,
                                // ignoring case. Any other status shows the service's own message
                                // and stops before the details page opens.
                                if (!timaticResponse.StatusAPI.Equals(System.Enum.GetName(typeof(OperationStatus), OperationStatus.Warning), StringComparison.OrdinalIgnoreCase) &&
                                    !timaticResponse.StatusAPI.Equals(System.Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(timaticResponse.MessageAPI);
                                    return;
                                }
                                // The whole response object goes to the details page.
                                var timaticDetailPage = new TimaticDetails(timaticResponse);
                                // Pushed as a normal page rather than a modal, unlike the airport
                                // pickers.
                                await PageService.GetPageServiceInstance.OnPushAsync(timaticDetailPage);
                            }
                            else
                            {
                                // A response that has entries but no status is treated like an
                                // empty response.
                                AppUserFreindlyMessage.NullValueMessage();
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures, including service errors, are only logged. The user stays on this
                // screen with no details page opened.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        /// <summary>
        /// Picks the single transit airport. The default-airport lookup runs only when airportType
        /// is "Departure" and no destination short name is set yet.
        /// </summary>
        private async Task SelectTransitAirportButton_Clicked(string airportType)
        {
            try
            {
                if (IsBusy)
                    return;

                // The busy state covers building and pushing the picker. The callback above runs
                // only when the picker calls it.
                using (new Busy(this))
                {
                    if (!string.IsNullOrEmpty(airportType))
                    {
                        // The picker gets the destination and, as its previous departure, the
                        // current single transit airport.
                        IAZDepartureAirport airports = new AZAirport();
                        airports.SelectedArrivalAirport = ArrivalAirport;
                        airports.PrevDepartureAirport = TransitAirport;
                        // For airportType "Arrival" the picker is seeded with the current transit
                        // airport's code and name. For any other value it gets the destination's
                        // code and name.
                        AirportPickerTabbedPage destinationAirportPickerPage =
                              new AirportPickerTabbedPage(
                                                           airports,
                                                           async (Airport selectedAirport) =>
                                                           {
                                                               // This block only rewrites the destination text from
                                                               // ArrivalAirport when both the default airport and
                                                               // ArrivalAirport are found. It never changes
                                                               // ArrivalAirport itself.
                                                               if (airportType == "Departure")
                                                               {
                                                                   if (!string.IsNullOrEmpty(Settings.Current.DefaultAirport))
                                                                   {
                                                                       if (string.IsNullOrEmpty(ArrivalAirport?.AirportShortName))
                                                                       {
                                                                           // The lookup receives the transit airport as it was
                                                                           // before this pick, because TransitAirport is
                                                                           // assigned only further down.
                                                                           var airportResponse = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Priority.UserInitiated,
                                                                                                                                                               TransitAirport,
                                                                                                                                                               "Bearer OAUTH-TOKEN");
                                                                           if (airportResponse?.AirportList is object)
                                                                           {
                                                                               // Takes the three characters after the first '(' of
                                                                               // the default airport setting and compares them with
                                                                               // each airport code, ignoring case. With no '(' at
                                                                               // all, IndexOf gives -1, so the three characters are
                                                                               // read from the start of the string.
                                                                               var airport = airportResponse.AirportList.Where(a => a.AirportCode?.ToLower() == Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3)?.ToLower()).FirstOrDefault();
                                                                               // The matched airport is only tested for presence.
                                                                               // The strings written below come from
                                                                               // ArrivalAirport, not from the match.
                                                                               if (airport is object && ArrivalAirport is object)
                                                                               {
                                                                                   ArrivalAirportCode = ArrivalAirport.AirportCode;
                                                                                   ArrivalAirportName = ArrivalAirport.AirportShortName;
                                                                                   ArrivalAirportFullName = ArrivalAirport.AirportName;
                                                                               }
                                                                           }
                                                                       }
                                                                   }
                                                               }
                                                               // The pick is stored even when it is null, and the
                                                               // flags below are set either way. A cancelled pick
                                                               // can therefore leave the slot marked as filled.
                                                               TransitAirport = selectedAirport;
                                                               TransitAirportCode = selectedAirport?.AirportCode;
                                                               TransitAirportCodeColor = Color.Black;
                                                               TransitAirportName = selectedAirport?.AirportShortName;
                                                               TransitAirportFullName = selectedAirport?.AirportName;
                                                               TransitAirportNameColor = Color.Black;
                                                               IsTransitAirportNotNull = true;
                                                               IsAddAnotherTransitAirport = true;
                                                               IsTransitAirportAdded = true;
                                                               // Computed from the transit airport and the
                                                               // destination, not from the departure airport.
                                                               if (TransitAirport is object && ArrivalAirport is object)
                                                               {
                                                                   // A null pick stored just above makes this false on
                                                                   // the next line's else branch instead.
                                                                   IsOriginAndDestinationSelected = true;
                                                               }
                                                               else
                                                               {
                                                                   IsOriginAndDestinationSelected = false;
                                                               }
                                                               await PageService.GetPageServiceInstance.OnPopModalAsync();
                                                           },
                                                           airportType == "Arrival" ? TransitAirport?.AirportCode : ArrivalAirport?.AirportCode,
                                                           airportType == "Arrival" ? TransitAirport?.AirportName : ArrivalAirport?.AirportName,
                                                           true,
                                                           false,
                                                           null,
                                                           null
                                                         );

                        destinationAirportPickerPage.Title = Resources.TransitAirport;
                        // The push happens inside the busy scope, so other handlers return early
                        // until it completes.
                        await PageService.GetPageServiceInstance.OnPushModalAsync(destinationAirportPickerPage);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only exceptions raised while building or pushing the picker reach this catch.
                // The callback runs later, when the picker calls it.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        /// <summary>
        /// Adds one airport to the transit list through the picker. Nothing is added when the
        /// picker returns null.
        /// </summary>
        private async Task SelectSecondTransitAirportButton_Clicked(string airportType)
        {
            // Checked before the cap, so a tap while another handler is busy changes no flag at
            // all.
            if (IsBusy)
                return;
            // Three entries is the cap on the transit list. Reaching it hides the add button and
            // opens no picker, so a fourth entry can never be appended through this path.
            if (TransitAirportList != null && TransitAirportList.Count >= 3)
            {
                IsAddAnotherTransitAirport = false;
                return;
            }
            using (new Busy(this))
            {
                if (!string.IsNullOrEmpty(airportType))
                {
                    // The picker's previous departure is the latest list pick, not the single
                    // transit airport.
                    IAZDepartureAirport airports = new AZAirport();
                    airports.SelectedArrivalAirport = ArrivalAirport;
                    airports.PrevDepartureAirport = SecondTransitAirport;

                    // These codes are gathered once, before the picker opens: the first transit
                    // airport, then every list entry. The picker therefore sees the selection as
                    // it stood when it was opened.
                    var listTransitAirports = new List<string>();
                    if (TransitAirport?.AirportCode is object)
                    {
                        listTransitAirports.Add(TransitAirport.AirportCode);
                    }
                    if (TransitAirportList != null && TransitAirportList.Count > 0)
                    {
                        foreach (var airport in TransitAirportList)
                        {
                            listTransitAirports.Add(airport.AirportCode);
                        }
                    }
                    // Seeded by the same airportType rule as the single transit picker, with the
                    // newest list pick in place of the single slot. The codes gathered above go in
                    // as the last argument.
                    AirportPickerTabbedPage destinationAirportPickerPage =
                              new AirportPickerTabbedPage(
                                                           airports,
                                                           async (Airport selectedAirport) =>
                                                           {
                                                               if (airportType == "Departure")
                                                               {
                                                                   if (!string.IsNullOrEmpty(Settings.Current.DefaultAirport))
                                                                   {
                                                                       if (string.IsNullOrEmpty(ArrivalAirport?.AirportShortName))
                                                                       {
                                                                           // The lookup receives the previous list pick,
                                                                           // because SecondTransitAirport is assigned only
                                                                           // after this block.
                                                                           var airportResponse = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Priority.UserInitiated,
                                                                                                                                                               SecondTransitAirport,
                                                                                                                                                               "Bearer OAUTH-TOKEN");
                                                                           if (airportResponse?.AirportList is object)
                                                                           {
                                                                               // Same match as in the single transit picker. For
                                                                               // example, with "Town (XYZ)" the '(' sits at index
                                                                               // 5, so Substring(6, 3) gives "XYZ", which is
                                                                               // compared as "xyz".
                                                                               var airport = airportResponse.AirportList.Where(a => a.AirportCode?.ToLower() == Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3)?.ToLower()).FirstOrDefault();
                                                                               if (airport is object && ArrivalAirport is object)
                                                                               {
                                                                                   ArrivalAirportCode = ArrivalAirport.AirportCode;
                                                                                   ArrivalAirportName = ArrivalAirport.AirportShortName;
                                                                                   ArrivalAirportFullName = ArrivalAirport.AirportName;
                                                                               }
                                                                           }
                                                                       }
                                                                   }
                                                               }
                                                               // The second slot's display strings are rewritten on
                                                               // every add, so they always show the newest list
                                                               // pick.
                                                               SecondTransitAirport = selectedAirport;
                                                               SecondTransitAirportCode = selectedAirport?.AirportCode;
                                                               SecondTransitAirportCodeColor = Color.Black;
                                                               SecondTransitAirportName = selectedAirport?.AirportShortName;
                                                               SecondTransitAirportFullName = selectedAirport?.AirportName;
                                                               SecondTransitAirportNameColor = Color.Black;
                                                               // After a pick here the single transit slot is no
                                                               // longer treated as filled. Deleting every list
                                                               // entry turns the flag back on only while
                                                               // TransitAirport is still set.
                                                               IsTransitAirportNotNull = false;
                                                               if (SecondTransitAirport is object)
                                                               {
                                                                   // The same object now sits in SecondTransitAirport
                                                                   // and at the end of the list.
                                                                   TransitAirportList.Add(SecondTransitAirport);
                                                                   if (TransitAirportList.Count > 0)
                                                                   {
                                                                       IsTransitAirportAdded = true;
                                                                       // Each row is given 90 units of height. For example,
                                                                       // two entries give a list height of 180 and three
                                                                       // give 270.
                                                                       ListViewHeight = TransitAirportList.Count * 90;
                                                                   }
                                                                   // Reaching three entries hides the add button. The
                                                                   // guard at the top of this method then refuses
                                                                   // further adds.
                                                                   if (TransitAirportList.Count >= 3)
                                                                   {
                                                                       IsAddAnotherTransitAirport = false;
                                                                   }
                                                               }
                                                               // A null pick adds nothing to the list and leaves
                                                               // this flag false.
                                                               if (SecondTransitAirport is object && ArrivalAirport is object)
                                                               {
                                                                   IsOriginAndDestinationSelected = true;
                                                               }
                                                               else
                                                               {
                                                                   IsOriginAndDestinationSelected = false;
                                                               }
                                                               await PageService.GetPageServiceInstance.OnPopModalAsync();
                                                           },
                                                           airportType == "Arrival" ? SecondTransitAirport?.AirportCode : ArrivalAirport?.AirportCode,
                                                           airportType == "Arrival" ? SecondTransitAirport?.AirportName : ArrivalAirport?.AirportName,
                                                           true,
                                                           false,
                                                           null,
                                                           listTransitAirports
                                                         );

                    destinationAirportPickerPage.Title = Resources.TransitAirport;
                    // Pushed inside the busy scope. The cap at the top is checked again only on
                    // the next tap.
                    await PageService.GetPageServiceInstance.OnPushModalAsync(destinationAirportPickerPage);
                }
            }
        }
        /// <summary>
        /// Picks the departure airport. The default-airport block runs only when airportType is
        /// "Departure".
        /// </summary>
        private async Task SelectDepartureAirportButton_Clicked(string airportType)
        {
            if (IsBusy)
                return;

            using (new Busy(this))
            {

                if (!string.IsNullOrEmpty(airportType))
                {
                    // The departure picker gets the destination and, as its previous value, the
                    // current departure.
                    IAZDepartureAirport airports = new AZAirport();
                    airports.SelectedArrivalAirport = ArrivalAirport;
                    airports.PrevDepartureAirport = DepartureAirport;
                    // Seeding follows the same airportType rule as the transit pickers, using the
                    // departure airport for "Arrival".
                    AirportPickerTabbedPage destinationAirportPickerPage =
                          new AirportPickerTabbedPage(
                                                       airports,
                                                       async (Airport selectedAirport) =>
                                                       {
                                                           if (airportType == "Departure")
                                                           {
                                                               if (!string.IsNullOrEmpty(Settings.Current.DefaultAirport))
                                                               {
                                                                   if (string.IsNullOrEmpty(ArrivalAirport?.AirportShortName))
                                                                   {
                                                                       // The lookup receives the departure airport from
                                                                       // before this pick.
                                                                       var airportResponse = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Priority.UserInitiated,
                                                                                                                                                           DepartureAirport,
                                                                                                                                                           "Bearer OAUTH-TOKEN");
                                                                       if (airportResponse?.AirportList is object)
                                                                       {
                                                                           // Same three-character match as in the transit
                                                                           // pickers.
                                                                           var airport = airportResponse.AirportList.Where(a => a.AirportCode?.ToLower() == Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3)?.ToLower()).FirstOrDefault();
                                                                           if (airport is object && ArrivalAirport is object)
                                                                           {
                                                                               ArrivalAirportCode = ArrivalAirport.AirportCode;
                                                                               ArrivalAirportName = ArrivalAirport.AirportShortName;
                                                                               ArrivalAirportFullName = ArrivalAirport.AirportName;
                                                                           }
                                                                       }
                                                                   }
                                                               }
                                                           }
                                                           // Set only after the default-airport lookup
                                                           // finishes, so that lookup runs with the departure
                                                           // airport as it was before this pick.
                                                           DepartureAirport = selectedAirport;
                                                           DepartureAirportCode = selectedAirport?.AirportCode;
                                                           DepartureAirportCodeColor = Color.Black;
                                                           DepartureAirportName = selectedAirport?.AirportShortName;
                                                           DepartureAirportFullName = selectedAirport?.AirportName;
                                                           DepartureAirportNameColor = Color.Black;
                                                           // Both ends must be picked before origin and
                                                           // destination count as selected. A null pick clears
                                                           // the flag.
                                                           if (DepartureAirport is object && ArrivalAirport is object)
                                                           {
                                                               IsOriginAndDestinationSelected = true;
                                                           }
                                                           else
                                                           {
                                                               IsOriginAndDestinationSelected = false;
                                                           }
                                                           await PageService.GetPageServiceInstance.OnPopModalAsync();
                                                       },
                                                       airportType == "Arrival" ? DepartureAirport?.AirportCode : ArrivalAirport?.AirportCode,
                                                       airportType == "Arrival" ? DepartureAirport?.AirportName : ArrivalAirport?.AirportName,
                                                       true,
                                                       false,
                                                       null,
                                                       null
                                                     );

                    // Unlike the transit pickers, no title is set before the push.
                    await PageService.GetPageServiceInstance.OnPushModalAsync(destinationAirportPickerPage);
                }
            }
        }

        /// <summary>
        /// Picks the destination. It uses the arrival-side picker interface, with the departure
        /// airport as the other end.
        /// </summary>
        private async Task SelectArrivalAirportButton_Clicked(string airportType)
        {
            if (IsBusy)
                return;

            using (new Busy(this))
            {
                if (!string.IsNullOrEmpty(airportType))
                {
                    // AZAirport is used through its arrival-side interface, which takes the
                    // departure airport as the chosen other end and the current destination as the
                    // previous value.
                    IAZArrivalAirport airports = new AZAirport();
                    airports.SelectedDepartureAirport = DepartureAirport;
                    airports.PrevArrivalAirport = ArrivalAirport;
                    // Seven arguments are passed here, one fewer than the other pickers, and the
                    // seeding follows the same airportType rule.
                    AirportPickerTabbedPage arrivalAirportPickerPage =
                          new AirportPickerTabbedPage(
                                                       airports,
                                                       async (Airport selectedAirport) =>
                                                       {
                                                           // No default-airport lookup runs in this callback,
                                                           // whatever airportType is.
                                                           ArrivalAirport = selectedAirport;
                                                           ArrivalAirportCode = selectedAirport?.AirportCode;
                                                           ArrivalAirportCodeColor = Color.Black;
                                                           ArrivalAirportName = selectedAirport?.AirportShortName;
                                                           ArrivalAirportFullName = selectedAirport?.AirportName;
                                                           ArrivalAirportNameColor = Color.Black;
                                                           // A successful pick clears the destination error set
                                                           // by the continue handler. The error is cleared even
                                                           // when the pick is null, because ArrivalAirport is
                                                           // still checked again on continue.
                                                           ArrivalAirportHasError = false;
                                                           // The same pair, departure and destination, is
                                                           // tested as in the departure picker.
                                                           if (DepartureAirport is object && ArrivalAirport is object)
                                                           {
                                                               IsOriginAndDestinationSelected = true;
                                                           }
                                                           else
                                                           {
                                                               IsOriginAndDestinationSelected = false;
                                                           }
                                                           await PageService.GetPageServiceInstance.OnPopModalAsync();
                                                       },
                                                       airportType == "Arrival" ? DepartureAirport?.AirportCode : ArrivalAirport?.AirportCode,
                                                       airportType == "Arrival" ? DepartureAirport?.AirportName : ArrivalAirport?.AirportName,
                                                       true,
                                                       false,
                                                       null
                                                     );
                    // No title is set before the push, as with the departure picker.
                    await PageService.GetPageServiceInstance.OnPushModalAsync(arrivalAirportPickerPage);
                }
            }
        }
    }
}
