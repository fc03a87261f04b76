/*
 * Gathers process-wide static strings: service base addresses, client credential settings, names
 * grouped in the regions below, folder and license settings, and one array of HTTP status codes.
 * The static constructor runs before any member is first read. It points all five service address
 * fields at a single value taken from the environment. Fields without readonly can still be
 * reassigned by other code afterwards, while readonly ones keep what the constructor set. Several
 * names reuse another field's string value, so a lookup by value cannot tell them apart.
 */
using System.Net;
using Xamarin.Forms;
namespace DallaVex.Shared
{
    public static class Keys
    {
        /// <summary>
        /// Not readonly, so any code may reassign it after the static constructor has set it, and
        /// later readers then see the new address.
        /// </summary>
        public static string MicroServiceUrl = "https://m.airline.example/";
        public static string CurrentProdUrl = "https://m.airline.example/";
        /// <summary>
        /// The initializer runs before the static constructor body, so this value is overwritten
        /// before first use; readonly means only that constructor may change it.
        /// </summary>
        public static readonly string GeoLocationUrl = "https://geolocation.example";
        /// <summary>
        /// Like MicroServiceUrl, this field stays writable after startup, whereas the Cert field
        /// below is readonly and keeps the constructor's value.
        /// </summary>
        public static string selroRiaApiPathProd = "https://services1.airline.example/";
        public static readonly string selroRiaApiPathCert = "https://servicescert.airline.example";
        public static readonly string MicroblinkApi = "https://api.microblink.com";
        public static readonly string FirebaseDynamicLinkUrl = "mobilelinks.airline.example";
        public static readonly string Username = "user@mail.example";
        public static readonly string Password = "YOUR_PASSWORD";
        public static readonly string ClientId = "client";
        public static readonly string ClientSecret = "secret";
        /// <summary>
        /// Holds the OAuth 2.0 grant name client_credentials. In that grant a client authenticates
        /// with a client id and secret rather than a user name and password.
        /// </summary>
        public static readonly string GranType = "client_credentials";
        public static readonly string Scope = "scopes.sample.api";
        public static readonly string packageName = "com.example.mobileapp";
        public static readonly string MessageCenterAirportPicker = "MessageCenterAirportPicker";
        /// <summary>
        /// Holds the same string as MessageCenterAirportPicker, as does
        /// MessageCenterPopupDropDownPickerInfo, so any code keyed on the value treats the three as
        /// one name.
        /// </summary>
        public static readonly string MessageCenterPassengerInfo = "MessageCenterAirportPicker";
        public static readonly string LoginKey = "LoginKey";
        public static readonly string PassengerSelection = "PassengerSelection";
        public static readonly string MessageCenterPopupDropDownPickerInfo = "MessageCenterAirportPicker";
        public static readonly string SeatMap = "seatMap";
        public static readonly string DomesticPromoCode = "DomesticPromoCode";
        public static readonly string PromoCode = "PromoCode";
        public static readonly string FlowCashBillingData = "FlowCashBillingData";
        public static readonly string RestartApp = "RestartApp";
        public static readonly string Ancillary = "Ancillary";
        public static readonly string HomePageInitializeResponse = "homePageInitializeResponse";
        public static readonly string TopDestinations = "topDestinations";
        public static readonly string PushNotificationMessage = "pushNotificationMessage";
        /// <summary>
        /// Distinct from PushNotificationMessage, so each name has its own cache entry.
        /// </summary>
        public static readonly string ConsentAcceptance = "consentAcceptance";
        public static readonly string TravelRestriction = "travelRestriction";

        #region ------------------- Airport Location -------------------
        /// <summary>
        /// Casing varies between field names and values here: this value starts upper case, and
        /// Airport's value is plural and lower case. String comparison is case-sensitive by
        /// default, so callers must use each value exactly.
        /// </summary>
        public static readonly string currentLocation = "CurrentLocation";
        public static readonly string Airport = "airports";
        public static readonly string FavoriteAirports = "FavoriteAirports";
        public static readonly string DepartureFavoriteAirport = "DepartureFavoriteAirport";
        public static readonly string ArrivalFavoriteAirport = "ArrivalFavoriteAirport";
        public static readonly string RecentlySearchedAirport = "RecentlySearchedAirport";
        /// <summary>
        /// CheapestFare and CheapestFares differ only by the final letter, and so do their values,
        /// giving two separate names.
        /// </summary>
        public static readonly string CheapestFare = "CheapestFare";        
        public static readonly string CheapestFares = "CheapestFares";           
        public static readonly string DepartureAirport = "DepartureAirports";
        public static readonly string ArrivalAirport = "ArrivalAirports";

        #endregion

        #region ------------------- Destination Advisory -------------------
        /// <summary>
        /// Despite the region title, this block also holds names for reservations, flight status,
        /// bag tracking and contact details.
        /// </summary>
        public static readonly string Title = "title";
        public static readonly string Languages = "Languages";
        public static readonly string CountryPhoneCodes = "countryPhoneCodes";
        public static readonly string LoyalityProgram = "loyalityProgram";
        public static readonly string StarAllianceTierlevels = "staralliancetierlevels";
        public static readonly string Nationality = "nationality";
        public static readonly string Country = "country";
        public static readonly string MyReservation = "myReservation";
        public static readonly string SavedPNRS = "savedpnrs";
        public static readonly string HotelVisa = "hotelVisa";
        public static readonly string FlightStatus = "flightStatus";
        public static readonly string BagTracking = "bagtracking";
        public static readonly string MyReservationItineraryDocs = "MyReservationItineraryDocs";
        public static readonly string ContactUs = "contactUs";
        public static readonly string ImportantLinks =  "importantlinks";
        public static readonly string PushNotification = "PushNotifications";
        #endregion

        #region ----------------- Search destination -------------------
        public static readonly string Inbound = "Inbound";
        public static readonly string Outbound = "Outbound";
        public static readonly string RecentSearchedFlight = "recentSearchedFlight";
        public static readonly string recentMultiCitySegment = "recentMultiCitySegment";
        #endregion ----------------- Search destination -------------------

        #region ----------------- Global variables cache -------------------
        public static readonly string BookingPriceBreakDown = "bookingPriceBreakDown";
        public static readonly string BookingGlobalVariables = "bookingGlobalVariables";
        public static readonly string ReservationValue = "reservationValue";
        public static readonly string SeatBlocksResponse = "seatBlocksResponse";
        public static readonly string Itinerary = "itinerary";
        public static readonly string TotalBookingPrice = "totalBookingPrice";
        public static readonly string Tax = "tax";
        #endregion ----------------- Global variables cache -------------------

        public static readonly string Ethiopian = "Ethiopian";

        public static readonly string BoardingPass = "BoardingPass";
        public static readonly string RecentProfile = "RecentProfile";
        public static readonly string ServiceRequest = "serviceRequest";
        public static readonly string LanguageTranslation = "languageTranslation";          
        public static readonly string ProhibitedOriginsAndPaymentOptions = "prohibitedOriginsAndPaymentOptions";        
        public static readonly string HomePageImage = "homePageImage";
        public static readonly string TermsAndConditions = "termsAndConditions";
        public static readonly string PrivacyPolicies = "PrivacyPolicies";
        public static readonly string InformativeMessage = "InformativeMessage";
        public static readonly string PartnerAirlines = "PartnerAirlines";

        public static readonly string City = "City";
        public static readonly string RequestAwardAirportOffice = "RequestAwardAirportOffice";
        public static readonly string State = "State";
        public static readonly string customEventRequest = "customEventRequest";
        public static readonly string StateProvince = "StateProvince";

        public static readonly string AmaduesTitle = "AmaduesTitle";
        public static readonly string SelroRiaTermsAndConditions = "SelroRiaTermsAndConditions";
        public static readonly string VoiceSearchConfigCache = "VoiceSearchConfigCache";

        /// <summary>
        /// These are three path parts: a folder name, a second folder name pass, and the file name
        /// pass.pkpass, whose base name matches that second folder.
        /// </summary>
        public static readonly string SelroRiaMebershipCardFolder = "SelroRiaMembership";
        public static readonly string SelroRiaMebershipCardExtractFolder = "pass";
        public static readonly string ShibaMilespassFile = "pass.pkpass";

        #region ------------ Microblink --------------------------------
        /// <summary>
        /// There is one key per platform, like the site id pair further down; neither field is
        /// picked by platform here, so the caller must choose.
        /// </summary>
        public static readonly string BlinkID_Android_licenseKey = "YOUR_BLINKID_ANDROID_LICENSE_KEY";
        public static readonly string BlinkID_iOS_licenseKey = "YOUR_BLINKID_IOS_LICENSE_KEY";
        #endregion ----------- Microblink --------------------------------

        /// <summary>
        /// The value is the upper-case form of the field name, unlike most of its neighbours.
        /// </summary>
        public static readonly string FFcurrency = "FFCURRENCY";

        /// <summary>
        /// Five status codes: 408, plus the server errors 500, 502, 503 and 504. The field is a
        /// static array that is not readonly. Any code can replace the array or overwrite an
        /// element, and every reader then sees the change.
        /// </summary>
        public static HttpStatusCode[] httpStatusCodesWorthRetrying =
        {
            HttpStatusCode.RequestTimeout, // 408
            HttpStatusCode.InternalServerError, // 500
            HttpStatusCode.BadGateway, // 502
            HttpStatusCode.ServiceUnavailable, // 503
            HttpStatusCode.GatewayTimeout // 504
        };

        public static readonly string BlueKaiAndroidSiteId = "YOUR_BLUEKAI_ANDROID_SITE_ID";
        public static readonly string BlueKaiiOSSiteId = "YOUR_BLUEKAI_IOS_SITE_ID";

        #region ------------ AZURE ENDPOINTS ------------
        /// <summary>
        /// Each value in this region is the text of its own field name; no address or key text is
        /// held here.
        /// </summary>
        public static readonly string CognitiveServicesApiKey = "CognitiveServicesApiKey";
        public static readonly string CognitiveServicesRegion = "CognitiveServicesRegion";
        public static readonly string AzureKeyCredential = "AzureKeyCredential";
        public static readonly string AzureBaseUrl = "AzureBaseUrl";
        #endregion

        public static readonly string UrlSchemeKey = "UrlSchemeKey";

        /// <summary>
        /// DALLAVEX_SERVICES (default http://127.0.0.1:5080/) is read once at start and replaces the
        /// service addresses above.
        /// </summary>
        static Keys()
        {
            // Only a null result, meaning the variable is unset, falls back to the loopback
            // default. Any value that is set is used unchanged, including one without a trailing
            // slash.
            string services = System.Environment.GetEnvironmentVariable("DALLAVEX_SERVICES") ?? "http://127.0.0.1:5080/";
            // The chained assignment gives all five fields the same string, so the production
            // path, the cert path and the geolocation address become identical.
            MicroServiceUrl = CurrentProdUrl = GeoLocationUrl = selroRiaApiPathProd = selroRiaApiPathCert = services;
        }
    }
}
