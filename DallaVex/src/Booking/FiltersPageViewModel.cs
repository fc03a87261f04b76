/*
 * Backs the filter screen for cheapest fares. It loads the saved flight class, trip type and
 * return date range from Settings.Current, lets the user change them through commands bound to
 * buttons, and keeps the button colors in step with each choice. A toolbar command compares the
 * edited values with the stored ones; when something changed, it writes them back and either
 * rebuilds the cheapest fares page or just goes back. A second command opens a modal airport list
 * whose callback stores the chosen departure airport in settings and raises
 * IsDefaultAirportUpdated, a flag the toolbar command treats as a change.
 * InitializeFilterPageTitle is awaited separately to build a From/To title from the airport list.
 */
using Xamarin.Forms;
using System.Windows.Input;
using DallaVex.Shared;
using System.Linq;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using DallaVex.Shared.Interfaces;
using Fusillade;

namespace DallaVex.Booking
{
    /// <summary>
    /// Relies on BaseViewModel for SetPropertyChanged, which the property setters call after
    /// storing, and ValidateProperty, which the setters of the user-editable strings call on the
    /// incoming value first.
    /// </summary>
    public class FiltersPageViewModel : BaseViewModel
    {
        public FiltersPageViewModel()
        {
            // firebaseAnalytics is a field initializer, so it is already resolved when this runs;
            // the null-conditional skips screen logging when DependencyService returns no
            // IAnalytics.
            firebaseAnalytics?.SetScreenName(ScreenNames.CheapestFareFilterPage, GetType().Name);

            airportService = new AirportService(new ApiService());
            // This constructor has not assigned DestinationAirportName, so the title starts from
            // whatever it holds now; InitializeFilterPageTitle overwrites it once the airport list
            // loads.
            FilterPageTitle = DestinationAirportName;
            ChooseFlightClass = Settings.Current.ChooseFlightClass;
            ChooseFlightWay = Settings.Current.ChooseFlightWay;
            // Both selection commands route to FlightClassSelected, which tells a class value from
            // a trip value by the string itself.
            SelectFlightClass = new Command<string>((passwordReset) => FlightClassSelected(passwordReset));
            SelectFlightWay = new Command<string>((passwordReset) => FlightClassSelected(passwordReset));
            FilterToolbarItemClickedCommand = new Command(async () => await CheapestFaresToolbarItem_Clicked());
            OnDepartureAirportPickerButtonClickedCommand = new Command(async () => await ChangeDefaultAirport_Clicked());
            ReturnDate = Settings.Current.DefaultReturnDateRange;
            // Must follow the assignments above: the color methods pick their branch from the
            // stored settings and use their argument only to skip empty values.
            DefaultFlightClassColor(ChooseFlightClass);
            DefaultFlightWayColor(ChooseFlightWay);

        }
        /// <summary>
        /// Must be awaited after DestinationAirportName is set, since the title ends with it.
        /// Example: a stored code "abc" matches an airport coded "ABC" because both sides are
        /// upper-cased, giving From, a space, that airport's short name, a space, the lowercased To
        /// text, a space and the destination name.
        /// </summary>
        public async Task InitializeFilterPageTitle()
        {
            // Fusillade's UserInitiated priority ranks this request ahead of lower-priority
            // background fetches.
            AirportsResponse allAirports = await airportService.GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
            // The departure is the cheapest fares' origin, the airport chosen with the picker below
            // and kept in settings ("ADD" until one is chosen).
            string DepartureAirportCode = Settings.Current.TopDestinationAirportCode;
            {
                // When the list is null the title is left unchanged; when no airport matches,
                // FirstOrDefault yields null and the short name drops out, leaving two spaces
                // between the From and to words.
                if (allAirports?.AirportList != null)
                    FilterPageTitle = Resources.From + " " + allAirports.AirportList.Where(a => a.AirportCode?.ToUpper() == DepartureAirportCode?.ToUpper()).FirstOrDefault()?.AirportShortName + " " + Resources.To.ToLower() + " " + DestinationAirportName;
            }
        }

        /// <summary>
        /// A change is any non-empty edited value that differs from settings, or a raised airport
        /// update flag; an empty edited value never counts as a change on its own.
        /// </summary>
        private async Task CheapestFaresToolbarItem_Clicked()
        {
            if ((!string.IsNullOrEmpty(ChooseFlightClass) && Settings.Current.ChooseFlightClass != ChooseFlightClass) ||
                (!string.IsNullOrEmpty(ReturnDate) && Settings.Current.DefaultReturnDateRange != ReturnDate) ||
                (!string.IsNullOrEmpty(ChooseFlightWay) && Settings.Current.ChooseFlightWay != ChooseFlightWay) ||
                Settings.Current.IsDefaultAirportUpdated)
            {
                // IsFromHomePage picks the exit path: from elsewhere the navigation stack is reset
                // to a fresh cheapest fares page, from home it simply goes back.
                if (!IsFromHomePage)
                {
                    var cheapestFaresView = new CheapestFaresViewModel();
                    // All three values are written together, so an empty one is also stored
                    // whenever another value triggered the save.
                    Settings.Current.ChooseFlightClass = ChooseFlightClass;
                    Settings.Current.DefaultReturnDateRange = ReturnDate;
                    Settings.Current.ChooseFlightWay = ChooseFlightWay;
                    // Popping to root before pushing leaves the new cheapest fares page directly
                    // above the root page.
                    await PageService.GetPageServiceInstance.OnPopToRoot();
                    await PageService.GetPageServiceInstance.OnPushAsync(new CheapestFaresPage());
                    // Runs after the settings writes above, so the edited filter values are
                    // already stored when the list loads.
                    await cheapestFaresView.LoadCheapestFaresList();
                    // Set after loading, so the flag is left raised once this path completes.
                    Settings.Current.IsDefaultAirportUpdated = true;
                }
                else
                {
                    Settings.Current.ChooseFlightClass = ChooseFlightClass;
                    Settings.Current.DefaultReturnDateRange = ReturnDate;
                    Settings.Current.ChooseFlightWay = ChooseFlightWay;
                    Settings.Current.IsDefaultAirportUpdated = true;
                    await PageService.GetPageServiceInstance.OnPopAsync();
                }
            }
            else
            {
                // Nothing changed, so settings stay untouched and the page just closes.
                await PageService.GetPageServiceInstance.OnPopAsync();
            }
        }

        public async Task ChangeDefaultAirport_Clicked()
        {
            IAZDepartureAirport azDepartureAirport = new AZAirport();
            azDepartureAirport.PrevDepartureAirport = new Airport() { AirportCode = Settings.Current.DefaultAirportCode?.ToString() };

            // The callback runs when the user picks an airport in the modal list; only its last
            // path closes the modal.
            var airportsPage = new AirportWithTopDestinations(async (selectedAirport) =>
            {
                // A null selection, or one without a short name, is ignored and the modal stays
                // open; the title built by InitializeFilterPageTitle relies on short names.
                if (string.IsNullOrEmpty(selectedAirport?.AirportShortName))
                {
                    return;
                }

                // Re-picking the current airport clears the update flag, so the toolbar command
                // counts no change unless another value differs.
                if (Settings.Current.TopDestinationAirportCode == selectedAirport.AirportCode)
                {
                    Settings.Current.IsDefaultAirportUpdated = false;
                    return;
                }

                // Code, full name and short name are stored together so every reader of these
                // settings sees the same airport.
                Settings.Current.TopDestinationAirportCode = selectedAirport.AirportCode;
                Settings.Current.TopDestinationAirportName = selectedAirport.AirportName;
                Settings.Current.TopDestinationAirportShortName = selectedAirport.AirportShortName;


                // Only this label and its color change here; the page title is not rebuilt.
                DepartureAirportFullName = Settings.Current.TopDestinationAirportName;
                DepartureAirportNameColor = Color.FromHex("#212121");
                // Raises the flag checked by CheapestFaresToolbarItem_Clicked, so saving counts as
                // a change even when class, trip type and date match settings.
                Settings.Current.IsDefaultAirportUpdated = true;
                await PageService.GetPageServiceInstance.OnPopModalAsync();
            });
            await PageService.GetPageServiceInstance.OnPushModalAsync(airportsPage);
        }

        /// <summary>
        /// Restores the class buttons at startup: "1" fills the economy button with the etColor
        /// resource and "2" fills the business button. The branch comes from
        /// Settings.Current.ChooseFlightClass, not the argument, and any other value leaves the
        /// colors at their defaults.
        /// </summary>
        public void DefaultFlightClassColor(string defaultColorselected)
        {
            if (!string.IsNullOrEmpty(defaultColorselected))
            {
                if (Settings.Current.ChooseFlightClass.Equals("1", StringComparison.OrdinalIgnoreCase))
                {
                    EconomyClassTextColor = Color.White;
                    EconomyClassBackgroundColor = (Color)Application.Current.Resources["etColor"];
                    BusinessClassBackgroundColor = Color.White;
                    BusinessClassTextColor = Color.Black;
                }
                else if (Settings.Current.ChooseFlightClass.Equals("2", StringComparison.OrdinalIgnoreCase))
                {
                    EconomyClassTextColor = Color.Black;
                    EconomyClassBackgroundColor = Color.White;
                    BusinessClassBackgroundColor = (Color)Application.Current.Resources["etColor"];
                    BusinessClassTextColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Same pattern for trip type, read from Settings.Current.ChooseFlightWay. Only "return"
        /// shows the date picker; for "oneway", IsDatePickerVisible keeps its false default. Both
        /// borders get etColor either way, so only fill and text colors mark the choice.
        /// </summary>
        public void DefaultFlightWayColor(string defaultColorselected)
        {
            if (!string.IsNullOrEmpty(defaultColorselected))
            {
                if (Settings.Current.ChooseFlightWay.Equals("oneway", StringComparison.OrdinalIgnoreCase))
                {
                    ReturnTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
                    RoundTripBackgroundColor = Color.White;
                    OneWayBackgroundColor = (Color)Application.Current.Resources["etColor"];
                    OneWayTextColor = Color.White;
                    OneWayBorderColor = (Color)Application.Current.Resources["etColor"];
                    RoundTripBorderColor = (Color)Application.Current.Resources["etColor"];
                }
                else if (Settings.Current.ChooseFlightWay.Equals("return", StringComparison.OrdinalIgnoreCase))
                {
                    ReturnTextColor = Color.White;
                    RoundTripBackgroundColor = (Color)Application.Current.Resources["etColor"];
                    OneWayBackgroundColor = Color.White;
                    OneWayTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
                    OneWayBorderColor = (Color)Application.Current.Resources["etColor"];
                    RoundTripBorderColor = (Color)Application.Current.Resources["etColor"];
                    IsDatePickerVisible = true;
                }
            }
        }

        /// <summary>
        /// Handles taps from both SelectFlightClass and SelectFlightWay and changes view-model
        /// state only; settings are written only by the toolbar command. Example: a tap passing
        /// "return" fills the round-trip button, shows the date picker and sets ChooseFlightWay to
        /// "return". Null or unrecognised strings change nothing.
        /// </summary>
        private void FlightClassSelected(string selectedFlightclass)
        {
            if (selectedFlightclass != null)
            {
                if (selectedFlightclass.Equals("1", StringComparison.OrdinalIgnoreCase))
                {
                    EconomyClassTextColor = Color.White;
                    EconomyClassBackgroundColor = (Color)Application.Current.Resources["etColor"];
                    BusinessClassBackgroundColor = Color.White;
                    BusinessClassTextColor = Color.Black;
                    ChooseFlightClass = selectedFlightclass;
                }
                else if (selectedFlightclass.Equals("2", StringComparison.OrdinalIgnoreCase))
                {
                    EconomyClassTextColor = Color.Black;
                    EconomyClassBackgroundColor = Color.White;
                    BusinessClassBackgroundColor = (Color)Application.Current.Resources["etColor"];
                    BusinessClassTextColor = Color.White;
                    ChooseFlightClass = selectedFlightclass;
                }
                else if (selectedFlightclass.Equals("oneway", StringComparison.OrdinalIgnoreCase))
                {
                    ReturnTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
                    RoundTripBackgroundColor = Color.White;
                    OneWayBackgroundColor = (Color)Application.Current.Resources["etColor"];
                    OneWayTextColor = Color.White;
                    OneWayBorderColor = (Color)Application.Current.Resources["etColor"];
                    RoundTripBorderColor = (Color)Application.Current.Resources["etColor"];
                    // Hiding the picker does not clear ReturnDate, so an earlier range is still
                    // compared and saved by the toolbar command.
                    IsDatePickerVisible = false;
                    ChooseFlightWay = selectedFlightclass;
                }
                else if (selectedFlightclass.Equals("return", StringComparison.OrdinalIgnoreCase))
                {
                    ReturnTextColor = Color.White;
                    RoundTripBackgroundColor = (Color)Application.Current.Resources["etColor"];
                    OneWayBackgroundColor = Color.White;
                    OneWayTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
                    OneWayBorderColor = (Color)Application.Current.Resources["etColor"];
                    RoundTripBorderColor = (Color)Application.Current.Resources["etColor"];
                    IsDatePickerVisible = true;
                    ChooseFlightWay = selectedFlightclass;
                }
            }
        }

        /// <summary>
        /// Each color setter stores the value and then calls SetPropertyChanged, with no comparison
        /// against the old value in the setter itself.
        /// </summary>
        public Color EconomyClassTextColor
        {
            get { return economyClassTextColor; }
            set
            {
                economyClassTextColor = value; SetPropertyChanged();
            }
        }

        public Color BusinessClassTextColor
        {
            get { return businessClassTextColor; }
            set
            {
                businessClassTextColor = value; SetPropertyChanged();
            }
        }

        public Color EconomyClassBackgroundColor
        {
            get { return economyClassBackgroundColor; }
            set
            {
                economyClassBackgroundColor = value; SetPropertyChanged();
            }
        }

        public Color BusinessClassBackgroundColor
        {
            get { return businessClassBackgroundColor; }
            set
            {
                businessClassBackgroundColor = value; SetPropertyChanged();
            }
        }

        public Color OneWayTextColor
        {
            get { return onewayTextColor; }
            set
            {
                onewayTextColor = value; SetPropertyChanged();
            }
        }

        public Color ReturnTextColor
        {
            get { return returnTextColor; }
            set
            {
                returnTextColor = value; SetPropertyChanged();
            }
        }

        public Color OneWayBackgroundColor
        {
            get { return onewayBackgroundColor; }
            set
            {
                onewayBackgroundColor = value; SetPropertyChanged();
            }
        }

        public Color RoundTripBackgroundColor
        {
            get { return roundTripBackgroundColor; }
            set
            {
                roundTripBackgroundColor = value; SetPropertyChanged();
            }
        }

        public Color OneWayBorderColor
        {
            get { return onewayBorderColor; }
            set
            {
                onewayBorderColor = value; SetPropertyChanged();
            }
        }
        public Color RoundTripBorderColor
        {
            get { return roundTripBorderColor; }
            set
            {
                roundTripBorderColor = value; SetPropertyChanged();
            }
        }

        public Color DepartureAirportNameColor
        {
            get { return departureAirportNameColor; }
            set
            {
                departureAirportNameColor = value; SetPropertyChanged();
            }
        }

        /// <summary>
        /// Backed by the field day. The attributes name the resource strings for its label and its
        /// required-value message; ValidateProperty runs on the incoming value before it is stored.
        /// </summary>
        [Display(Name = nameof(Resources.ChooseReturnDate), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.ReturnDateIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string ReturnDate
        {
            get { return day; }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref day, value);
            }
        }

        /// <summary>
        /// Holds "1" or "2" after a tap, otherwise the value loaded from settings; the toolbar
        /// command compares it with settings.
        /// </summary>
        public string ChooseFlightClass
        {
            get { return chooseFlightClass; }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref chooseFlightClass, value);
            }
        }

        /// <summary>
        /// Holds "oneway" or "return" after a tap, otherwise the value loaded from settings.
        /// </summary>
        public string ChooseFlightWay
        {
            get { return chooseFlightWay; }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref chooseFlightWay, value);
            }
        }

        public string DepartureAirportFullName
        {
            get
            {
                return departureAirportFullName;
            }
            set
            {
                departureAirportFullName = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// The constructor copies this into the title before any caller can set it, so
        /// InitializeFilterPageTitle must run after it is assigned.
        /// </summary>
        public string DestinationAirportName
        {
            get
            {
                return destinationAirportName;
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref destinationAirportName, value);
            }
        }

        /// <summary>
        /// Plain auto-property without change notification; read only when the toolbar command
        /// runs, so it must be set before then.
        /// </summary>
        public bool IsFromHomePage { get; set; }

        public string FilterPageTitle
        {
            get
            {
                return filterPageTitle;
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref filterPageTitle, value);
            }
        }
        /// <summary>
        /// InitializeFilterPageTitle declares a local variable with this name, so this property
        /// plays no part in building the title.
        /// </summary>
        public string DepartureAirportCode
        {
            get => departureAirportCode;
            set
            {
                departureAirportCode = value;
                SetPropertyChanged();
            }
        }
        /// <summary>
        /// Shown by the "return" choice and hidden by a "oneway" tap.
        /// </summary>
        public bool IsDatePickerVisible
        {
            get { return isDatePickerVisible; }
            set
            {
                isDatePickerVisible = value;
                SetPropertyChanged();
            }
        }
        public bool IsFromMonthPage
        {
            get { return isFromMonthPage; }
            set
            {
                isFromMonthPage = value;
                SetPropertyChanged();
            }
        }

        Color economyClassTextColor;
        Color businessClassTextColor;
        Color economyClassBackgroundColor;
        Color businessClassBackgroundColor;
        Color onewayTextColor;
        Color returnTextColor;
        Color onewayBackgroundColor;
        Color roundTripBackgroundColor;
        Color onewayBorderColor;
        Color roundTripBorderColor;
        Color departureAirportNameColor;
        string chooseFlightClass;
        string chooseFlightWay;
        string destinationAirportName;
        string filterPageTitle;
        bool isDatePickerVisible;
        bool isFromMonthPage;
        string day;
        string departureAirportFullName;
        string departureAirportCode;
        /// <summary>
        /// Created in the constructor and used by InitializeFilterPageTitle to fetch the airport
        /// list.
        /// </summary>
        IAirportService airportService;

        public ICommand SelectFlightClass { private set; get; }
        public ICommand SelectFlightWay { private set; get; }
        public ICommand FilterToolbarItemClickedCommand { private set; get; }
        /// <summary>
        /// Unlike the other command properties, its setter is public.
        /// </summary>
        public ICommand OnDepartureAirportPickerButtonClickedCommand { get; set; }
        /// <summary>
        /// Resolved through DependencyService when the object is created; it may be null, which the
        /// constructor's null-conditional call tolerates.
        /// </summary>
        IAnalytics firebaseAnalytics = DependencyService.Get<IAnalytics>();
    }
}
