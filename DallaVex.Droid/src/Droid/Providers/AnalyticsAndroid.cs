/*
 * Sends flight-booking analytics events to Firebase Analytics and is registered as the
 * Xamarin.Forms dependency for IAnalytics. The constructor gets the Firebase instances, copies the
 * Firebase token and instance id into Settings when no instance id is stored yet, turns on
 * collection, sets the user id, and gives the static BookingID a random value once. Each tracking
 * method puts its parameters into one shared Bundle field and logs one event. The bundle is never
 * cleared, so keys set by earlier calls are sent again with later events unless a later call
 * overwrites them. The tracking methods catch their own exceptions and pass them to
 * Utility.ErrorLog, so a failed event never reaches the caller.
 */
using Xamarin.Forms.Platform.Android;

using Android.OS;
using System;
using Firebase.Analytics;
using Firebase.Iid;
using Plugin.CurrentActivity;
using DallaVex.Shared;
using System.Globalization;
using System.Linq;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.Providers.AnalyticsAndroid))]

namespace DallaVex.Droid.Providers
{
    /// <summary>
    /// Built through the Dependency attribute above; all setup happens in the constructor, which
    /// needs CrossCurrentActivity to already hold an application context.
    /// </summary>
    public class AnalyticsAndroid : FormsAppCompatActivity, IAnalytics
    {
        internal FirebaseAnalytics firebaseAnalytics;
        internal FirebaseInstanceId firebaseInstanceId;
        #region Private Properties
        /// <summary>
        /// Used with encultureInfo to localize the search term and start date into English before
        /// they are sent.
        /// </summary>
        TranslateExtension translateExtension;
        CultureInfo encultureInfo;
        /// <summary>
        /// Static, so every instance shares the value and the constructor keeps it once it is set.
        /// Zero means not yet assigned.
        /// </summary>
        public static int BookingID
        {
            get;
            set;
        }
        /// <summary>
        /// One bundle for the whole life of the instance; every event method adds keys to it and
        /// none removes them.
        /// </summary>
        Bundle bundle = new Bundle();
        #endregion
        public AnalyticsAndroid()
        {
            try
            {
                encultureInfo = new CultureInfo("en");
                translateExtension = new TranslateExtension();
                firebaseAnalytics = FirebaseAnalytics.GetInstance(CrossCurrentActivity.Current.AppContext);

                // "[DEFAULT]" is the name Firebase gives the app it configures by default.
                firebaseInstanceId = FirebaseInstanceId.GetInstance(Firebase.FirebaseApp.GetInstance("[DEFAULT]"));
                // Firebase values are copied into Settings only while no instance id is stored;
                // after that, the stored id wins on every later start.
                if (string.IsNullOrEmpty(Settings.Current?.AppInstanceId)) {
                    // The token is stored only if none was stored before, so an existing token is
                    // never replaced here.
                    if (Settings.Current?.FirebaseToken == null) {
                        if (firebaseInstanceId?.Token != null) {
                            Settings.Current.FirebaseToken = firebaseInstanceId.Token;
                        }
                    }
                    if (firebaseInstanceId?.Id != null) {
                        Settings.Current.AppInstanceId = firebaseInstanceId.Id;
                    }
                }
                firebaseAnalytics.SetAnalyticsCollectionEnabled(true);
                // The stored instance id becomes the analytics user id, so events from later runs
                // share one user.
                if (Settings.Current.AppInstanceId != null)
                {
                    firebaseAnalytics.SetUserId(Settings.Current.AppInstanceId);

                }
                // Random.Next returns a value from 0 up to int.MaxValue - 1. If it returns 0, the
                // next construction draws again.
                if (BookingID == 0)
                {
                    BookingID = new Random().Next();
                }
            }
            catch (Exception ex)
            {
                // If a Firebase call above throws, firebaseAnalytics can stay null. Later LogEvent
                // calls then throw and end in their own catch blocks.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        /// <summary>
        /// Formats as an abbreviated English weekday, a two-digit day, an abbreviated English month
        /// and a four-digit year. Both branches give the same text; only the booking branch falls
        /// back when formatting throws.
        /// </summary>
        public string DateToStringConverter(DateTime dateTime, bool isFromBooking)
        {
            if (isFromBooking)
            {
                try
                {
                    DateTimeFormatInfo dateTimeFormatInfo = new CultureInfo("en").DateTimeFormat;
                    DateTime datetime = Convert.ToDateTime(dateTime, dateTimeFormatInfo);
                    return (datetime.ToString("ddd, dd MMM yyyy", dateTimeFormatInfo));
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName);
                    // The fallback uses the current culture, so day and month names may not be in
                    // English.
                    return dateTime.ToString("ddd, dd MMM yyyy");
                }
            }
            else
            {
                // There is no catch here, so a formatting failure goes up to the caller's catch
                // and skips that caller's whole event.
                DateTimeFormatInfo dateTimeFormatInfo = new CultureInfo("en").DateTimeFormat;
                DateTime datetime = Convert.ToDateTime(dateTime, dateTimeFormatInfo);
                return (datetime.ToString("ddd, dd MMM yyyy", dateTimeFormatInfo));
            }
        }
        /// <summary>
        /// To Set Screen Name
        /// </summary>
        /// <param name="screenName"></param>
        /// <param name="screenClass"></param>
        public void SetScreenName(string screenName, string screenClass)
        {
            try
            {
                // If either name is null, nothing is sent.
                if (screenName != null && screenClass != null)
                {
                    firebaseAnalytics.SetCurrentScreen(CrossCurrentActivity.Current?.Activity, screenName, screenClass);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        /// <summary>
        /// Search Flight
        /// </summary>
        /// <param name="searchFlightAnalticsModel"></param>
        public void SearchFlight(SearchFlightAnalticsModel searchFlightAnalticsModel)
        {
            try
            {
                // A null model throws here, and the catch below logs the error, so no search event
                // is sent.
                string startDate = DateToStringConverter(searchFlightAnalticsModel.StartDate, true);
                if (searchFlightAnalticsModel?.EndDate != null)
                {
                    // Year 1 is the year of DateTime.MinValue, the default for a DateTime that was
                    // never set, so such an end date is skipped.
                    if (searchFlightAnalticsModel != null && searchFlightAnalticsModel.EndDate.Year != 1)
                    {
                        DateToStringConverter(searchFlightAnalticsModel.EndDate, true);
                    }
                }
                // Firebase receives a fixed text instead of an empty value when no promo code was
                // entered.
                var PromoCode = searchFlightAnalticsModel?.PromoCode == null ? "Promo code not applied" : searchFlightAnalticsModel?.PromoCode;
                startDate = translateExtension.Locale(startDate, encultureInfo);
                // The search term is localized into English and sent under the travel_class key.
                var SearchTerm = translateExtension.Locale(searchFlightAnalticsModel?.SearchTerm, encultureInfo);
                // Every event carries the same Booking_ID, so one session's search, cart, payment
                // and purchase events can be joined.
                bundle.PutInt("Booking_ID", BookingID);
                // A single space stands in for a missing value throughout this class, so each key
                // is always present in the bundle.
                bundle.PutString("travel_class", SearchTerm ?? " ");
                bundle.PutString("origin", searchFlightAnalticsModel?.Origin ?? " ");
                bundle.PutString("destination", searchFlightAnalticsModel?.Destination ?? " ");
                bundle.PutInt("number_of_passengers", searchFlightAnalticsModel.PassngerNumber);
                bundle.PutString("Trip_Type", searchFlightAnalticsModel.TripType??" ");
                bundle.PutString("Promo_Code", PromoCode ?? " ");
                // Logged under Firebase's predefined search event name, not a custom name.
                firebaseAnalytics.LogEvent(FirebaseAnalytics.Event.Search, bundle);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }
        /// <summary>
        /// To Track PromoCode applied
        /// </summary>
        /// <param name="promoCode"></param>
        public void PromoCodeApplied(string promoCode)
        {
            try
            {
                bundle.PutInt("Booking_ID", BookingID);
                bundle.PutString("Promo_Code", promoCode ?? " ");
                // Custom event name. Keys left in the bundle by earlier events, such as origin and
                // destination, are sent with it too.
                firebaseAnalytics.LogEvent("Promo_Code_Applied", bundle);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        /// <summary>
        /// To Track Add To Cart
        /// </summary>
        /// <param name="addToCartAnalticsModel"></param>
        public void AddToCart(AddToCartAnalticsModel addToCartAnalticsModel)
        {
            try
            {
                var startDate = addToCartAnalticsModel.StartDate;
                // Passing false means there is no fallback: if formatting throws, the catch runs
                // and no add-to-cart event is sent.
                var StartDate = DateToStringConverter(addToCartAnalticsModel.StartDate, false);
                var endDate = addToCartAnalticsModel.EndDate;
                var EndDate = DateToStringConverter(addToCartAnalticsModel.EndDate, false);
                bundle.PutInt("Booking_ID", BookingID);
                // Firebase's predefined parameter names are mixed with custom keys such as
                // Trip_Type and flight_number.
                bundle.PutString(FirebaseAnalytics.Param.Destination, addToCartAnalticsModel?.Destination ?? " ");
                bundle.PutString(FirebaseAnalytics.Param.Origin, addToCartAnalticsModel?.Origin ?? " ");
                bundle.PutString(FirebaseAnalytics.Param.StartDate, StartDate ?? " ");
                bundle.PutString(FirebaseAnalytics.Param.EndDate, EndDate ?? " ");
                bundle.PutString("Trip_Type", addToCartAnalticsModel.TravelType ?? " ");
                bundle.PutString(FirebaseAnalytics.Param.TravelClass, addToCartAnalticsModel?.PassngerClass ?? " ");
                bundle.PutString(FirebaseAnalytics.Param.ItemBrand, addToCartAnalticsModel?.ClassBrand ?? " ");
                bundle.PutString("flight_number", addToCartAnalticsModel?.FlightNuber ?? " ");
                if (addToCartAnalticsModel != null)
                {
                    // Price is added only when it has a value. Otherwise a price left by an
                    // earlier AddToCart stays in the bundle and is sent again.
                    if (addToCartAnalticsModel.Price.HasValue)
                    {
                        bundle.PutDouble("price", addToCartAnalticsModel.Price.Value);
                    }
                }
                bundle.PutString("currency", addToCartAnalticsModel?.Currency ?? " ");
                // Logged under Firebase's predefined add-to-cart event name.
                firebaseAnalytics.LogEvent(FirebaseAnalytics.Event.AddToCart, bundle);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        /// <summary>
        /// To Track SelroRia Login
        /// </summary>
        /// <param name="UserMembershipId"></param>
        /// <param name="UserTireLevel"></param>
        public void SelroRiaLogin(string UserMembershipId, string UserTireLevel, int Miles)
        {
            try
            {
                // Without a membership id, no login event is logged.
                if (UserMembershipId != null)
                {
                    bundle.PutInt("Booking_ID", BookingID);
                    bundle.PutString("Frequent_Flyer_Number", UserMembershipId ?? " ");
                    bundle.PutString("Tire_Level", UserTireLevel ?? " ");
                    bundle.PutInt("Miles", Miles);
                    firebaseAnalytics.LogEvent("SelroRia_Login", bundle);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        /// <summary>
        /// To Track Passenger Detail 
        /// </summary>
        /// <param name="passengerDetailsAnalticsModel"></param>
        public void PassengerDetail(PassengerDetailsAnalticsModel passengerDetailsAnalticsModel)
        {
            try
            {
                // Only Booking_ID is set here, so the event carries it plus whatever keys earlier
                // events left in the bundle.
                bundle.PutInt("Booking_ID", BookingID);
                firebaseAnalytics.LogEvent("Passenger_Detail", bundle);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        /// <summary>
        /// To Track Payment Methods
        /// </summary>
        /// <param name="paymentMethodsAnalticsModel"></param>
        public void PaymentMethods(PaymentMethodsAnalticsModel paymentMethodsAnalticsModel)
        {
            try
            {
                bundle.PutInt("Booking_ID", BookingID);
                // The payment code is sent as given, or a single space when the model or code is
                // null.
                bundle.PutString("Payment_Code", paymentMethodsAnalticsModel?.Paymentcode ?? " ");
                firebaseAnalytics.LogEvent("Payment_Method", bundle);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        /// <summary>
        /// To Track Add Reward Number
        /// </summary>
        /// <param name="rewardsNumberAnalticsModel"></param>
        public void AddRewardNumber(RewardsNumberAnalticsModel rewardsNumberAnalticsModel)
        {
            try
            {
                bundle.PutInt("Booking_ID", BookingID);
                // Uses the same keys as CheckInFlightByFlyerNumber, so the two events overwrite
                // each other's values in the shared bundle.
                bundle.PutString("Frequent_Flyer_Program_Name", rewardsNumberAnalticsModel?.FlyerProgram ?? " ");
                bundle.PutString("Frequent_Flyer_Number", rewardsNumberAnalticsModel?.FlyerNumber ?? " ");
                firebaseAnalytics.LogEvent("Frequent_Flyer_Program", bundle);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        /// <summary>
        /// To Track CheckIn Any Flight
        /// </summary>
        /// <param name="checkInAnyFlightAnalticsModel"></param>
        public void CheckInAnyFlight(CheckInAnyFlightAnalticsModel checkInAnyFlightAnalticsModel)
        {
            try
            {
                // A PNR takes precedence; the ticket number is checked only when the PNR is null.
                if (checkInAnyFlightAnalticsModel?.PNR != null)
                {
                    bundle.PutInt("Booking_ID", BookingID);
                    bundle.PutString("PNR", checkInAnyFlightAnalticsModel?.PNR ?? " ");
                    firebaseAnalytics.LogEvent("Check_In_By_PNR", bundle);
                }
                else if (checkInAnyFlightAnalticsModel != null) {
                    if (checkInAnyFlightAnalticsModel.TicketNumber != null) {
                        // Reached only when the PNR is null and a ticket number is present. If
                        // neither is present, no event is logged.
                        bundle.PutInt("Booking_ID", BookingID);
                        if (checkInAnyFlightAnalticsModel != null)
                        {
                            if (checkInAnyFlightAnalticsModel.TicketNumber != null)
                            {
                                bundle.PutLong("Ticket_Number", checkInAnyFlightAnalticsModel.TicketNumber);
                            }
                        }
                        // The ticket-number event keeps any PNR key that an earlier PNR check-in
                        // left in the bundle.
                        firebaseAnalytics.LogEvent("Check_In_By_Ticket_Number", bundle);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        /// <summary>
        /// To Track CheckIn Flight By FlyerNumber
        /// </summary>
        /// <param name="checkInFlightByFlyerNumberAnalticsModel"></param>
        public void CheckInFlightByFlyerNumber(CheckInFlightByFlyerNumberAnalticsModel checkInFlightByFlyerNumberAnalticsModel)
        {
            try
            {
                bundle.PutInt("Booking_ID", BookingID);
                bundle.PutString("Frequent_Flyer_Program_Name", checkInFlightByFlyerNumberAnalticsModel?.FlyerProgram ?? " ");
                bundle.PutString("Frequent_Flyer_Number", checkInFlightByFlyerNumberAnalticsModel?.FlyerNumber ?? " ");
                // Custom event name; the program name and number fall back to a single space when
                // missing.
                firebaseAnalytics.LogEvent("Check_In_Flight_By_Flyer_Number", bundle);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        /// <summary>
        /// To Track Ecommerce Purchase
        /// </summary>
        /// <param name="ecommercePurchaseAnalticsModel"></param>
        public void EcommercePurchase(EcommercePurchaseAnalticsModel ecommercePurchaseAnalticsModel)
        {
            try
            {
                // A null model logs nothing.
                if (ecommercePurchaseAnalticsModel != null)
                {
                    bundle.PutInt("Booking_ID", BookingID);
                    // Origin, Destination, StartDate and EndDate are sequences, and only their
                    // first element is sent. For a multi-leg trip, that is the first leg.
                    bundle.PutString(FirebaseAnalytics.Param.Origin, ecommercePurchaseAnalticsModel?.Origin?.FirstOrDefault() ?? " ");
                    bundle.PutString(FirebaseAnalytics.Param.Destination, ecommercePurchaseAnalticsModel?.Destination?.FirstOrDefault() ?? " ");
                    bundle.PutString(FirebaseAnalytics.Param.StartDate, ecommercePurchaseAnalticsModel?.StartDate?.FirstOrDefault() ?? " ");
                    bundle.PutString(FirebaseAnalytics.Param.EndDate, ecommercePurchaseAnalticsModel?.EndDate?.FirstOrDefault() ?? " ");
                    bundle.PutString(FirebaseAnalytics.Param.Currency, ecommercePurchaseAnalticsModel?.Currency ?? " ");
                    bundle.PutString(FirebaseAnalytics.Param.TravelClass, ecommercePurchaseAnalticsModel?.TravelClass ?? " ");
                    bundle.PutString(FirebaseAnalytics.Param.TransactionId, ecommercePurchaseAnalticsModel?.TransactionId ?? " ");
                    if (ecommercePurchaseAnalticsModel != null)
                    {
                        // The purchase value is added only when present; otherwise an earlier
                        // value stays in the bundle.
                        if (ecommercePurchaseAnalticsModel.Value.HasValue) {
                            bundle.PutDouble(FirebaseAnalytics.Param.Value, ecommercePurchaseAnalticsModel.Value.Value);
                        }
                    }
                    // Logged under Firebase's predefined e-commerce purchase event name.
                    firebaseAnalytics.LogEvent(FirebaseAnalytics.Event.EcommercePurchase, bundle);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }
        /// <summary>
        /// To Track View Item
        /// </summary>
        /// <param name="viewItemAnalticsModel"></param>
        public void ViewItem(AddToCartAnalticsModel viewItemAnalticsModel)
        {
            try
            {
                var startDate = viewItemAnalticsModel.StartDate;
                // Like AddToCart but without price and currency. Those keys, if an earlier
                // AddToCart set them, are still sent from the bundle.
                var StartDate = DateToStringConverter(viewItemAnalticsModel.StartDate, false);
                var endDate = viewItemAnalticsModel.EndDate;
                var EndDate = DateToStringConverter(viewItemAnalticsModel.EndDate, false);
                bundle.PutInt("Booking_ID", BookingID);
                bundle.PutString(FirebaseAnalytics.Param.Destination, viewItemAnalticsModel?.Destination ?? " ");
                bundle.PutString(FirebaseAnalytics.Param.Origin, viewItemAnalticsModel?.Origin ?? " ");
                bundle.PutString(FirebaseAnalytics.Param.StartDate, StartDate ?? " ");
                bundle.PutString(FirebaseAnalytics.Param.EndDate, EndDate ?? " ");
                bundle.PutString("Trip_Type", viewItemAnalticsModel.TravelType ?? " ");
                bundle.PutString(FirebaseAnalytics.Param.TravelClass, viewItemAnalticsModel?.PassngerClass ?? " ");
                bundle.PutString(FirebaseAnalytics.Param.ItemBrand, viewItemAnalticsModel?.ClassBrand ?? " ");
                bundle.PutString("flight_number", viewItemAnalticsModel?.FlightNuber ?? " ");
                // Logged under Firebase's predefined view-item event name.
                firebaseAnalytics.LogEvent(FirebaseAnalytics.Event.ViewItem, bundle);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        /// <summary>
        /// To Track UpSell
        /// </summary>
        /// <param name="upGradeClassExtra"></param>
        public void UpSell(UpGradeClassAnalytics upGradeClassExtra)
        {
            try
            {
                bundle.PutInt("Booking_ID", BookingID);
                bundle.PutString("UpGraded_Class_Name", upGradeClassExtra?.ClassName ?? " ");
                // The class price is sent as a string, not as a number.
                bundle.PutString("UpGraded_Class_Class_Price", upGradeClassExtra?.PriceOfClass ?? " ");
                firebaseAnalytics.LogEvent("UpSell", bundle);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        /// <summary>
        /// To Track Ancillery
        /// </summary>
        /// <param name="ancillaryAnalytics"></param>
        public void Ancillery(AncillaryAnalytics ancillaryAnalytics)
        {
            try
            {
                bundle.PutInt("Booking_ID", BookingID);
                bundle.PutString("Ancillary_Code", ancillaryAnalytics?.AncillaryCode ?? " ");
                // The amount is a string parameter, so Firebase cannot sum it as a numeric value.
                bundle.PutString("Ancillary_Amount", ancillaryAnalytics?.Amount ?? " ");
                firebaseAnalytics.LogEvent("Ancillary", bundle);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }
}
