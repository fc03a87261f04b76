/*
 * Records each step of a flight-booking flow for analytics. Each public method is called through
 * the Xamarin.Forms DependencyService with a step-specific model. It flattens that model into a
 * key-value map handed to BlueKai through PutAll and, for several steps, into a second map sent as
 * a click event through JalteLinSdk. The constructor must run first, since it fills the static
 * context, app version and BlueKai client that the methods read, and most methods then act only
 * while that stored context is still the current application context. List fields such as
 * airports, dates and flight numbers are spread into numbered keys: the first item gets the bare
 * key and later items get their index appended. Each method with a body catches and logs its own
 * exceptions, so a failure while building a map drops that step's data instead of reaching the
 * caller.
 */
using Android.OS;
using Com.Bluekai.Sdk;
using System;
using Xamarin.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using DallaVex.Shared;
using Android.Net;
using Com.Bluekai.Sdk.Listeners;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.Providers.OracleDMPAndroid))]

namespace DallaVex.Droid.Providers
{
    /// <summary>
    /// This activity implements IOraclceDMP by writing each step to BlueKai as key-value pairs and,
    /// for some steps, to TorleRen as click events. BlueKai, the context and the app version
    /// are static, so each new instance replaces them for all callers.
    /// </summary>
    public class OracleDMPAndroid : Xamarin.Forms.Platform.Android.FormsAppCompatActivity, IOraclceDMP, IDataPostedListener
    {
       
        /// <summary>
        /// Filled in the constructor from IAppVersionProvider and then passed to
        /// BlueKai.GetInstance. It is null when the service lookup returns null, because the ?.
        /// stops there.
        /// </summary>
        private static string Appversion { get; set; }
        /// <summary>
        /// Client that every step method writes through with PutAll. If no constructor has ever
        /// assigned it, PutAll throws a NullReferenceException, which the method's outer catch
        /// logs, and nothing is recorded for that step.
        /// </summary>
        private static BlueKai bk;
        /// <summary>
        /// Carries the callback for the shortened dynamic link requested in SearchFlight.
        /// OracleDMPAndroid_firebaseEventHandler is added just before each request and removes
        /// itself once it runs.
        /// </summary>
        private event EventHandler<FirebaseLinkEvent> firebaseEventHandler;
        /// <summary>
        /// Built with the parameterless Android Handler constructor, so it is bound to the Looper
        /// of the thread that creates the instance. It is handed to BlueKai.GetInstance.
        /// </summary>
        private readonly Handler Handler = new Handler();
        /// <summary>
        /// Application context captured when the instance was built. Step methods compare it by
        /// reference with the current application context and skip their work when the two differ.
        /// </summary>
        private static Android.Content.Context context;

        /// <summary>
        /// Fills the static state in order. The context and app version come first because
        /// BlueKai.GetInstance takes the version; then the client is created, and then its opt-in
        /// flag is set. The instance itself is passed both as the activity and as the data-posted
        /// listener, which makes OnDataPosted its callback. An exception at any point is logged,
        /// and every static field after that point keeps whatever value it held before, which may
        /// be null.
        /// </summary>
        public OracleDMPAndroid()
        {
            try
            {
                context = Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext;
                Appversion = DependencyService.Get<IAppVersionProvider>()?.AppVersion;
                bk = BlueKai.GetInstance(this, Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext, false, true, Keys.BlueKaiAndroidSiteId, Appversion, this, Handler, false);
                // Opt-in follows the analytics setting as it stands at creation. A later change to
                // that setting only reaches the client through EnableAndDisableAnalytics.
                bk.SetOptIn(Settings.Current.IsAnalyticsEnabled);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        /// <summary>
        /// Search step. The BlueKai map uses qsp_-prefixed keys and a single space for missing
        /// counts and promo code, while eventData uses short keys, upper-cased airports and "" for
        /// missing values. Neither map goes out if anything before PutAll throws, because the outer
        /// catch only logs. On round trips the model's Origin and Destination lists are changed in
        /// place, so the caller sees the extra leg afterwards.
        /// </summary>
        public void SearchFlight(SearchFlightDMPModel searchFlightDMPModel)
        {
            try
            {
                // Works only for a non-null model whose stored context is the current application
                // context; otherwise the call does nothing.
                if(searchFlightDMPModel != null && context == Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext)
                {
                    // The braces after this declaration form a plain block, not a collection
                    // initializer. The Add calls inside it throw on a duplicate key, which would
                    // abort the whole step.
                    Dictionary<string, string> SearchFlight = new Dictionary<string, string>();
                    {
                        SearchFlight.Add("screen_name", "flightbookingpage");
                        SearchFlight.Add("TripType", searchFlightDMPModel?.TripType);
                        // The ?.ToLower leaves a missing cabin class as a null value. Dictionary
                        // accepts null values; it refuses only null keys.
                        SearchFlight.Add("qsp_class", searchFlightDMPModel?.CabinClass?.ToLower());
                        SearchFlight.Add("NumberOfAdult", searchFlightDMPModel?.NumberOfAdult ?? " ");
                        SearchFlight.Add("NumberOfChild", searchFlightDMPModel?.NumberOfChild ?? " ");
                        SearchFlight.Add("NumberOfInfant", searchFlightDMPModel?.NumberOfInfant ?? " ");
                        SearchFlight.Add("PromoCode", searchFlightDMPModel?.PromoCode ?? " ");
                    }
                    // Second map, used for the click event and for the dynamic link's query
                    // parameters. Numbered keys added later must not collide with these, since Add
                    // throws on duplicates.
                    Dictionary<string, string> eventData = new Dictionary<string, string>()
                    {
                        {"journeyType",searchFlightDMPModel?.TripType},
                        {"class",searchFlightDMPModel?.CabinClass?.ToLower()},
                        {"ADT",searchFlightDMPModel?.NumberOfAdult ?? ""},
                        {"CHD",searchFlightDMPModel?.NumberOfChild ?? ""},
                        {"INF",searchFlightDMPModel?.NumberOfInfant ?? ""},
                        {"promoCode",searchFlightDMPModel?.PromoCode ?? ""}
                    };
                    // Only the exact lower-case string "roundtrip" adds the return leg, and only
                    // when both airport lists are non-empty. Any other value leaves the lists as
                    // given.
                    if (searchFlightDMPModel?.TripType == "roundtrip")
                    {
                        if(searchFlightDMPModel?.Origin != null && searchFlightDMPModel.Origin?.Count > 0)
                        {
                            if (searchFlightDMPModel?.Destination != null && searchFlightDMPModel.Destination?.Count > 0)
                            {
                                // Adds the return leg: origin gets the last destination, and
                                // destination gets the first origin, which is unchanged because
                                // the new item goes at the end. Example: Origin [AAA] and
                                // Destination [BBB] become Origin [AAA, BBB] and Destination [BBB,
                                // AAA].
                                searchFlightDMPModel.Origin.Add(searchFlightDMPModel?.Destination?.LastOrDefault());
                                searchFlightDMPModel.Destination.Add(searchFlightDMPModel.Origin?.FirstOrDefault());
                            }
                        }
                    }
                    // Spreads origins into numbered keys. With Origin [AAA, BBB], the BlueKai map
                    // gets qsp_origin=AAA and qsp_origin1=BBB, and eventData gets origin=AAA and
                    // origin1=BBB in upper case. The counter lives outside the lambda so it
                    // advances across items.
                    if (searchFlightDMPModel?.Origin != null && searchFlightDMPModel.Origin?.Count > 0)
                    {
                        int counter = 0;
                        searchFlightDMPModel?.Origin?.ForEach(item => {
                            if(counter == 0)
                            {
                                SearchFlight.Add("qsp_origin", item);
                                eventData.Add("origin", item?.ToUpper());
                            }
                            else
                            {
                                SearchFlight.Add($"qsp_origin{counter}", item);
                                eventData.Add($"origin{counter}", item?.ToUpper());
                            }
                            counter++;
                        });
                    }
                    // Uses the same numbering for destinations. After the round-trip step above,
                    // the appended origin shows up as qsp_destination1 and destination1.
                    if (searchFlightDMPModel?.Destination != null && searchFlightDMPModel.Destination?.Count > 0)
                    {
                        int counter = 0;
                        searchFlightDMPModel?.Destination?.ForEach(item => {
                            if (counter == 0)
                            {
                                SearchFlight.Add("qsp_destination", item);
                                eventData.Add("destination", item?.ToUpper());
                            }
                            else
                            {
                                SearchFlight.Add($"qsp_destination{counter}", item);
                                eventData.Add($"destination{counter}", item?.ToUpper());
                            }
                            counter++;
                        });
                    }
                    // Departure dates take qsp_date, qsp_date1, qsp_date2 and so on in list order.
                    // They are copied into eventData as given, with no case change.
                    if (searchFlightDMPModel?.DepartureDate != null && searchFlightDMPModel.DepartureDate?.Count > 0)
                    {
                        int counter = 0;
                        searchFlightDMPModel?.DepartureDate?.ForEach(item => {
                            if (counter == 0)
                            {
                                SearchFlight.Add("qsp_date", item);
                                eventData.Add("date", item);
                            }
                            else
                            {
                                SearchFlight.Add($"qsp_date{counter}", item);
                                eventData.Add($"date{counter}", item);
                            }
                            counter++;
                        });
                    }
                    // Return dates start numbering at 1 and only fill slots the departures left
                    // empty. With DepartureDate [d0] and RetrunDate [r0], r0 lands in qsp_date1
                    // and date1. With DepartureDate [d0, d1], qsp_date1 already holds d1, so r0 is
                    // dropped and a second return date r1 goes to qsp_date2. The ContainsKey
                    // checks keep Add from throwing on these overlaps.
                    if (searchFlightDMPModel?.RetrunDate != null && searchFlightDMPModel.RetrunDate?.Count > 0)
                    {
                        int counter = 1;
                        searchFlightDMPModel?.RetrunDate?.ForEach(item => {
                            if (counter == 1)
                            {
                                if (!SearchFlight.ContainsKey("qsp_date1"))
                                {
                                    SearchFlight.Add($"qsp_date1", item);
                                }
                                if (!eventData.ContainsKey("date1"))
                                {
                                    eventData.Add($"date1", item);
                                }
                            }
                            else
                            {
                                if (!SearchFlight.ContainsKey($"qsp_date{counter}"))
                                {
                                    SearchFlight.Add($"qsp_date{counter}", item);
                                }
                                if (!eventData.ContainsKey($"date{counter}"))
                                {
                                    eventData.Add($"date{counter}", item);
                                }
                            }
                            counter++;
                        });
                    }
                    // BlueKai receives its map before any click-event work starts, so a failure in
                    // the block below does not undo this call.
                    bk.PutAll(SearchFlight);
                    // The click event and the dynamic link are produced only when
                    // Settings.Current.IsSLInfinity is set. An error inside is logged on its own
                    // with a separate label and does not stop the method's outer flow.
                    if (Settings.Current.IsSLInfinity)
                    {
                        try
                        {
                            // Each eventData pair becomes a query parameter on an https URI whose
                            // host is Keys.FirebaseDynamicLinkUrl. The Builder takes care of
                            // encoding the parameter values.
                            Android.Net.Uri.Builder builder = new Android.Net.Uri.Builder().Scheme("https").Authority(Keys.FirebaseDynamicLinkUrl);
                            eventData.ForEach(item => {
                                builder.AppendQueryParameter(item.Key, item.Value);
                            });
                            // The long link returned by the handler is percent-encoded with
                            // Uri.Encode. It is then placed after the /?link= query on the same
                            // https dynamic-link domain, which gives the address that is sent for
                            // shortening.
                            string longLink = String.Concat("https://", Keys.FirebaseDynamicLinkUrl, "/?link=", Android.Net.Uri.Encode(FirebaseDynamicLinkHandler.GetInstance.GetLongLink(builder.Build())?.ToString()));
                            // Subscribes before the short-link request, so the delegate handed
                            // over on the next line already contains the callback.
                            firebaseEventHandler += OracleDMPAndroid_firebaseEventHandler;
                            FirebaseDynamicLinkHandler.GetInstance.GetShortLink(this, Android.Net.Uri.Parse(longLink), firebaseEventHandler);
                            // The search click event goes out right away with the full eventData,
                            // without waiting for the short link. The link, if it arrives, is sent
                            // later as a separate click event.
                            JalteLinSdk.GetInstance.SendClickedEvent<string>("flightbookingpage", "search", "search", eventData);
                        }
                        catch(Exception ex)
                        {
                            Utility.ErrorLog(ex, String.Concat(GetType().FullName, " Infinity  SDK"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, String.Concat(GetType().FullName, ".", GetType().Name));

            }
        }

        /// <summary>
        /// Receives the shortened link. With a non-null Link it sends a second search click event
        /// that holds only a deeplink value; with no link it sends nothing. Either way it
        /// unsubscribes itself, unless the send throws first.
        /// </summary>
        private void OracleDMPAndroid_firebaseEventHandler(object sender, FirebaseLinkEvent e)
        {
            try
            {
                if (e?.Link != null)
                {
                    JalteLinSdk.GetInstance.SendClickedEvent<string>("flightbookingpage", "search", "search", new Dictionary<string, string>()
                    {
                        {"deeplink", e?.Link?.ToString()}
                    });
                }
                firebaseEventHandler -= OracleDMPAndroid_firebaseEventHandler;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Promo-code step. BlueKai gets the screen name and the code, with a single space when the
        /// code is missing. A click event carries the code under promo, with "" when it is missing.
        /// Unlike the search step, this click event is sent whatever Settings.Current.IsSLInfinity
        /// says.
        /// </summary>
        public void ApplyPromoCode(PromoCodeAppliedDMPModel promoCodeAppliedDMPModel)
        {
            try
            {
                if(promoCodeAppliedDMPModel != null && context != null && context == Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext)
                {
                    Dictionary<string, string> SearchFlight = new Dictionary<string, string>();
                    {
                        SearchFlight.Add("screen_name", "applypromocodepage");
                        SearchFlight.Add("PromoCode", promoCodeAppliedDMPModel?.PromoCode ?? " ");

                    };
                    Dictionary<string, string> eventData = new Dictionary<string, string>()
                    {
                        {"promo",promoCodeAppliedDMPModel?.PromoCode ?? ""}
                    };
                    bk.PutAll(SearchFlight);
                    try
                    {
                        // Has its own catch, so a click-event failure is logged under the SDK
                        // label and the BlueKai data already handed over stays in place.
                        JalteLinSdk.GetInstance.SendClickedEvent<string>("applypromocodepage", "applypromocode", "applypromocode", eventData);
                    }
                    catch(Exception ex)
                    {
                        Utility.ErrorLog(ex, String.Concat(GetType().FullName, " Infinity  SDK"));
                    }
                }
            }
            catch(Exception ex)
            {
                Utility.ErrorLog(ex, String.Concat(GetType().FullName, ".", GetType().Name));
            }
        }
        /// <summary>
        /// Selected-flight step. The BlueKai map spreads origins, destinations and dates the same
        /// way the search step does. eventData carries journey type, class, price, currency, dates
        /// and flight numbers, but no airports. The model's lists are changed in place when the
        /// return leg is added.
        /// </summary>
        public void SelectedFlight(SelectedFlightDetailDMPModel selectedFlightDetailDMPModel)
        {
            try
            {
                if(selectedFlightDetailDMPModel != null && context != null && context == Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext)
                {
                    Dictionary<string, string> SelectedFlight = new Dictionary<string, string>();
                    {
                        SelectedFlight.Add("screen_name", "selectflightpage");
                        SelectedFlight.Add("qsp_class", selectedFlightDetailDMPModel?.CabinClass?.ToLower());
                        SelectedFlight.Add("ClassBrandName", selectedFlightDetailDMPModel?.SelectedFlightBrandName ?? " ");
                        SelectedFlight.Add("Price", selectedFlightDetailDMPModel?.Price ?? " ");
                        SelectedFlight.Add("qsp_currency", selectedFlightDetailDMPModel?.Currency?.ToLower());
                    };
                    Dictionary<string, string> eventData = new Dictionary<string, string>()
                    {
                        {"journeytype",selectedFlightDetailDMPModel?.TripType},
                        {"class",selectedFlightDetailDMPModel?.CabinClass?.ToLower()},
                        {"price",selectedFlightDetailDMPModel?.Price ?? ""},
                        {"currency",selectedFlightDetailDMPModel?.Currency?.ToLower()}
                    };

                    // Compares against "oneway" rather than matching "roundtrip", so a null or
                    // unrecognised TripType is treated as a multi-leg trip and gets the return leg
                    // appended.
                    if (selectedFlightDetailDMPModel?.TripType != "oneway")
                    {
                        if (selectedFlightDetailDMPModel?.Origin != null && selectedFlightDetailDMPModel.Origin?.Count > 0)
                        {
                            if (selectedFlightDetailDMPModel?.Destination != null && selectedFlightDetailDMPModel.Destination?.Count > 0)
                            {
                                selectedFlightDetailDMPModel.Origin.Add(selectedFlightDetailDMPModel?.Destination?.LastOrDefault());
                                selectedFlightDetailDMPModel.Destination.Add(selectedFlightDetailDMPModel.Origin?.FirstOrDefault());
                            }
                        }
                    }
                    if (selectedFlightDetailDMPModel?.Origin != null && selectedFlightDetailDMPModel.Origin?.Count > 0)
                    {
                        int counter = 0;
                        selectedFlightDetailDMPModel?.Origin?.ForEach(item => {
                            if (counter == 0)
                            {
                                SelectedFlight.Add("qsp_origin", item);
                            }
                            else
                            {
                                SelectedFlight.Add($"qsp_origin{counter}", item);
                            }
                            counter++;
                        });
                    }
                    if (selectedFlightDetailDMPModel?.Destination != null && selectedFlightDetailDMPModel.Destination?.Count > 0)
                    {
                        int counter = 0;
                        selectedFlightDetailDMPModel?.Destination?.ForEach(item => {
                            if (counter == 0)
                            {
                                SelectedFlight.Add("qsp_destination", item);
                            }
                            else
                            {
                                SelectedFlight.Add($"qsp_destination{counter}", item);
                            }
                            counter++;
                        });
                    }
                    if (selectedFlightDetailDMPModel?.DepartureDate != null && selectedFlightDetailDMPModel.DepartureDate?.Count > 0)
                    {
                        int counter = 0;
                        selectedFlightDetailDMPModel?.DepartureDate?.ForEach(item => {
                            if (counter == 0)
                            {
                                SelectedFlight.Add("qsp_date", item);
                            }
                            else
                            {
                                SelectedFlight.Add($"qsp_date{counter}", item);
                            }
                            counter++;
                        });
                    }
                    // ReturnDate fills qsp_date slots from 1 upward, and only where the departures
                    // left a slot free, just as in SearchFlight.
                    if (selectedFlightDetailDMPModel?.ReturnDate != null && selectedFlightDetailDMPModel.ReturnDate?.Count > 0)
                    {
                        int counter = 1;
                        selectedFlightDetailDMPModel?.ReturnDate?.ForEach(item => {
                            if (counter == 1)
                            {
                                if (!SelectedFlight.ContainsKey("qsp_date1"))
                                {
                                    SelectedFlight.Add($"qsp_date1", item);
                                }
                            }
                            else
                            {
                                if (!SelectedFlight.ContainsKey($"qsp_date{counter}"))
                                {
                                    SelectedFlight.Add($"qsp_date{counter}", item);
                                }
                            }
                            counter++;
                        });
                    }
                    // eventData dates follow one of two layouts. When both lists exist and have
                    // equal counts, departures and returns are interleaved starting at date1:
                    // DepartureDate [d0, d1] and ReturnDate [r0, r1] give date1=d0, date2=r0,
                    // date3=d1, date4=r1. Two empty lists also count as paired and add no dates.
                    bool datesPaired = false;
                    if (selectedFlightDetailDMPModel?.DepartureDate != null && selectedFlightDetailDMPModel?.ReturnDate != null)
                    {
                        if (selectedFlightDetailDMPModel?.DepartureDate?.Count == selectedFlightDetailDMPModel?.ReturnDate?.Count)
                        {
                            var num = 1;
                            for (int i = 0; i < selectedFlightDetailDMPModel?.DepartureDate.Count; i++)
                            {
                                eventData.Add($"date{num}", selectedFlightDetailDMPModel?.DepartureDate[i]);
                                num++;
                                eventData.Add($"date{num}", selectedFlightDetailDMPModel?.ReturnDate[i]);
                                num++;
                            }
                            datesPaired = true;
                        }
                    }
                    // Unpaired layout: departures take date, date1, date2 and so on in order, and
                    // any index already in use is skipped.
                    if (!datesPaired && selectedFlightDetailDMPModel?.DepartureDate != null && selectedFlightDetailDMPModel.DepartureDate?.Count > 0)
                    {
                        int counter = 0;
                        selectedFlightDetailDMPModel?.DepartureDate?.ForEach(element => {
                            if (counter == 0)
                            {
                                eventData.Add("date", element);
                            }
                            else
                            {
                                if (!eventData.ContainsKey($"date{counter}"))
                                {
                                    eventData.Add($"date{counter}", element);
                                }
                            }
                            counter++;
                        });
                    }
                    // In the unpaired layout, returns use a date1 prefix: the first goes to
                    // date11, and later ones go to date1 followed by their index unless that key
                    // already exists. Example: DepartureDate [d0, d1] with ReturnDate [r0] ends
                    // with date=d0, date1=d1, date11=r0.
                    if (!datesPaired && selectedFlightDetailDMPModel?.ReturnDate != null && selectedFlightDetailDMPModel.ReturnDate?.Count > 0)
                    {
                        int counter = 0;
                        selectedFlightDetailDMPModel?.ReturnDate?.ForEach(element => {
                            if (counter == 0)
                            {
                                eventData.Add("date11", element);
                            }
                            else
                            {
                                if (!eventData.ContainsKey($"date1{counter}"))
                                {
                                    eventData.Add($"date1{counter}", element);
                                }
                            }
                            counter++;
                        });
                    }
                    // Flight numbers go to fnumber, fnumber1, fnumber2 and so on in list order, in
                    // eventData only.
                    if (selectedFlightDetailDMPModel?.FlightNumber != null && selectedFlightDetailDMPModel.FlightNumber?.Count > 0)
                    {
                        int counter = 0;
                        selectedFlightDetailDMPModel?.FlightNumber?.ForEach(element => {
                            if (counter == 0)
                            {
                                eventData.Add("fnumber", element);
                            }
                            else
                            {
                                if (!eventData.ContainsKey($"fnumber{counter}"))
                                {
                                    eventData.Add($"fnumber{counter}", element);
                                }
                            }
                            counter++;
                        });
                    }
                    bk.PutAll(SelectedFlight);
                    // Unlike the promo step, this click event depends on
                    // Settings.Current.IsSLInfinity. It is sent for page selectflightpage with
                    // action addtocart.
                    if (Settings.Current.IsSLInfinity)
                    {
                        try
                        {
                            JalteLinSdk.GetInstance.SendClickedEvent<string>("selectflightpage", "addtocart", "addtocart", eventData);
                        }
                        catch(Exception ex)
                        {
                            Utility.ErrorLog(ex, String.Concat(GetType().FullName, " Infinity  SDK")); ;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, String.Concat(GetType().FullName, ".", GetType().Name));
            }
        }
        /// <summary>
        /// Passenger step. BlueKai gets date of birth, meal and special requests and frequent-flyer
        /// data, each a single space when missing, plus SHA-256 digests of the email and phone.
        /// eventData gets the email as entered, an opt in / opt out consent value, and the same
        /// date and flight-number layouts as SelectedFlight, except that unpaired returns begin at
        /// date1. No airports are recorded.
        /// </summary>
        public void PassengerDetail(PassengerDetailDMPModel passengerDetailDMPModel)
        {
            try
            {
                if (passengerDetailDMPModel != null && context != null && context == Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext)
                {
                    Dictionary<string, string> SearchFlight = new Dictionary<string, string>();
                    {
                        SearchFlight.Add("screen_name", "passengerdetailpage");
                        SearchFlight.Add("DateOfBirth", passengerDetailDMPModel?.DateOfBirth ?? " ");
                        SearchFlight.Add("MealRequset", passengerDetailDMPModel?.MealRequset ?? " ");
                        SearchFlight.Add("SpecialRequset", passengerDetailDMPModel?.SpecialRequset ?? " ");
                        SearchFlight.Add("FrequentFliyerProgram", passengerDetailDMPModel?.FrequentFliyerProgram ?? " ");
                        SearchFlight.Add("FrequsentFliyerNumber", passengerDetailDMPModel?.FrequsentFliyerNumber ?? " ");
                    };
                    // ConsentCheckBox is read without ?. because the guard above has already
                    // rejected a null model.
                    Dictionary<string, string> eventData = new Dictionary<string, string>()
                    {
                        {"wt.z_email",passengerDetailDMPModel?.EmailAddress ?? ""},
                        {"consent",passengerDetailDMPModel.ConsentCheckBox ? "opt in" : "opt out"}
                    };
                    // Paired test and interleaving are the same as in SelectedFlight: equal counts
                    // give date1, date2 and onward, alternating departure and return.
                    bool datesPaired = false;
                    if (passengerDetailDMPModel?.DepartureDate != null && passengerDetailDMPModel?.ReturnDate != null)
                    {
                        if (passengerDetailDMPModel?.DepartureDate?.Count == passengerDetailDMPModel?.ReturnDate?.Count)
                        {
                            var num = 1;
                            for (int i = 0; i < passengerDetailDMPModel?.DepartureDate.Count; i++)
                            {
                                eventData.Add($"date{num}", passengerDetailDMPModel?.DepartureDate[i]);
                                num++;
                                eventData.Add($"date{num}", passengerDetailDMPModel?.ReturnDate[i]);
                                num++;
                            }
                            datesPaired = true;
                        }
                    }
                    if (!datesPaired && passengerDetailDMPModel?.DepartureDate != null && passengerDetailDMPModel.DepartureDate?.Count > 0)
                    {
                        int counter = 0;
                        passengerDetailDMPModel?.DepartureDate?.ForEach(element => {
                            if (counter == 0)
                            {
                                eventData.Add("date", element);
                            }
                            else
                            {
                                if (!eventData.ContainsKey($"date{counter}"))
                                {
                                    eventData.Add($"date{counter}", element);
                                }
                            }
                            counter++;
                        });
                    }
                    // The first unpaired return goes to date1 if no departure took that key, and
                    // later ones go to date1 plus their index. Example: DepartureDate [d0] with
                    // ReturnDate [r0, r1, r2] gives date=d0, date1=r0, date11=r1, date12=r2.
                    if (!datesPaired && passengerDetailDMPModel?.ReturnDate != null && passengerDetailDMPModel.ReturnDate?.Count > 0)
                    {
                        int counter = 0;
                        passengerDetailDMPModel?.ReturnDate?.ForEach(element => {
                            if (counter == 0)
                            {
                                if (!eventData.ContainsKey("date1"))
                                {
                                    eventData.Add("date1", element);
                                }
                            }
                            else
                            {
                                if (!eventData.ContainsKey($"date1{counter}"))
                                {
                                    eventData.Add($"date1{counter}", element);
                                }
                            }
                            counter++;
                        });
                    }
                    if (passengerDetailDMPModel?.FlightNumber != null && passengerDetailDMPModel.FlightNumber?.Count > 0)
                    {
                        int counter = 0;
                        passengerDetailDMPModel?.FlightNumber?.ForEach(element => {
                            if (counter == 0)
                            {
                                eventData.Add("fnumber", element);
                            }
                            else
                            {
                                if (!eventData.ContainsKey($"fnumber{counter}"))
                                {
                                    eventData.Add($"fnumber{counter}", element);
                                }
                            }
                            counter++;
                        });
                    }
                    // The email is hashed exactly as given, with no trimming or case change, so
                    // differently cased addresses give different digests. A null email returns
                    // null, and no e_id_s key is added.
                    var e_id_s = CreateSHA256(passengerDetailDMPModel?.EmailAddress);
                    {
                        // The whitespace test also filters out the single space that CreateSHA256
                        // returns after an error, so a failed hash never reaches BlueKai.
                        if (e_id_s != null && !string.IsNullOrEmpty(e_id_s) && !string.IsNullOrWhiteSpace(e_id_s))
                        {
                            SearchFlight.Add("e_id_s", e_id_s);
                        }
                    }
                    // Phone-number digest goes under p_id_s, with the same null and error handling
                    // as the email.
                    var p_id_s = CreateSHA256(passengerDetailDMPModel?.PhoneNumber);
                    {
                        if (p_id_s != null && !string.IsNullOrEmpty(p_id_s) && !string.IsNullOrWhiteSpace(p_id_s))
                        {
                            SearchFlight.Add("p_id_s", p_id_s);
                        }
                    }
                    bk.PutAll(SearchFlight);
                    // The click event is gated on IsSLInfinity here, as in SelectedFlight.
                    if (Settings.Current.IsSLInfinity)
                    {
                        try
                        {
                            JalteLinSdk.GetInstance.SendClickedEvent<string>("passengerdetailpage", "addpassengerdetail", "addpassengerdetail", eventData);
                        }
                        catch(Exception ex)
                        {
                            Utility.ErrorLog(ex, String.Concat(GetType().FullName, " Infinity  SDK")); ;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, String.Concat(GetType().FullName, ".", GetType().Name));
            }
        }
        /// <summary>
        /// Payment step. The same two fields go into both maps, each a single space when missing.
        /// The BlueKai screen name is selectpaymentpage, while the click event uses page
        /// paymentpage with action checkout. The click event is sent regardless of IsSLInfinity.
        /// </summary>
        public void PaymentMethodSelected(PaymentMethodSelectedDMPModel paymentMethodSelectedDMPModel)
        {
            try
            {
                if (paymentMethodSelectedDMPModel != null && context != null && context == Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext)
                {
                    Dictionary<string, string> SearchFlight = new Dictionary<string, string>();
                    {
                        SearchFlight.Add("screen_name", "selectpaymentpage");
                        SearchFlight.Add("paymenttname", paymentMethodSelectedDMPModel?.PaymentName ?? " ");
                        SearchFlight.Add("paymentcode", paymentMethodSelectedDMPModel?.PaymentCode ?? " ");
                    };
                    Dictionary<string, string> eventData = new Dictionary<string, string>()
                    {
                        {"paymenttname",paymentMethodSelectedDMPModel?.PaymentName ?? " "},
                        {"paymentcode",paymentMethodSelectedDMPModel?.PaymentCode ?? " "}
                    };
                    bk.PutAll(SearchFlight);
                    try
                    {
                        JalteLinSdk.GetInstance.SendClickedEvent<string>("paymentpage", "checkout", "checkout", eventData);
                    }
                    catch(Exception ex)
                    {
                        Utility.ErrorLog(ex, String.Concat(GetType().FullName, " Infinity  SDK")); ;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, String.Concat(GetType().FullName, ".", GetType().Name));
            }
        }
        /// <summary>
        /// Purchase-confirmation step, built like SearchFlight from StartDate and EndDate. The
        /// transaction id goes under PNR and the value under Price. eventData receives only the
        /// first origin and destination, upper-cased, while BlueKai gets every leg. The return leg
        /// is appended for any trip type other than "oneway", which changes the model's lists in
        /// place.
        /// </summary>
        public void EcommercePurchase(EcommercePurchaseAnalticsModel ecommercePurchaseAnalticsModel)
        {
            try
            {
                if (ecommercePurchaseAnalticsModel != null && context != null && context == Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext)
                {
                    Dictionary<string, string> EcommercePurchase = new Dictionary<string, string>();
                    {
                        EcommercePurchase.Add("screen_name", "bookingcomfirmationpage");
                        EcommercePurchase.Add("qsp_currency", ecommercePurchaseAnalticsModel?.Currency?.ToLower());
                        EcommercePurchase.Add("PNR", ecommercePurchaseAnalticsModel?.TransactionId ?? " ");
                        EcommercePurchase.Add("Price", ecommercePurchaseAnalticsModel?.Value.ToString());
                    };
                    Dictionary<string, string> eventData = new Dictionary<string, string>()
                    {
                        {"currency",ecommercePurchaseAnalticsModel?.Currency?.ToLower()},
                        {"pnr",ecommercePurchaseAnalticsModel?.TransactionId ?? " "},
                        {"price",ecommercePurchaseAnalticsModel?.Value.ToString()}
                    };
                    if (ecommercePurchaseAnalticsModel?.TripType != "oneway")
                    {
                        if (ecommercePurchaseAnalticsModel?.Origin != null && ecommercePurchaseAnalticsModel.Origin?.Count > 0)
                        {
                            if (ecommercePurchaseAnalticsModel?.Destination != null && ecommercePurchaseAnalticsModel.Destination?.Count > 0)
                            {
                                ecommercePurchaseAnalticsModel.Origin.Add(ecommercePurchaseAnalticsModel?.Destination?.LastOrDefault());
                                ecommercePurchaseAnalticsModel.Destination.Add(ecommercePurchaseAnalticsModel.Origin?.FirstOrDefault());
                            }
                        }
                    }
                    // Only the first origin enters eventData. Later ones go to BlueKai alone, as
                    // qsp_origin1 and onward.
                    if (ecommercePurchaseAnalticsModel?.Origin != null && ecommercePurchaseAnalticsModel.Origin?.Count > 0)
                    {
                        int counter = 0;
                        ecommercePurchaseAnalticsModel?.Origin?.ForEach(item => {
                            if (counter == 0)
                            {
                                EcommercePurchase.Add("qsp_origin", item);
                                eventData.Add("origin", item?.ToUpper());
                            }
                            else
                            {
                                EcommercePurchase.Add($"qsp_origin{counter}", item);
                            }
                            counter++;
                        });
                    }
                    if (ecommercePurchaseAnalticsModel?.Destination != null && ecommercePurchaseAnalticsModel.Destination?.Count > 0)
                    {
                        int counter = 0;
                        ecommercePurchaseAnalticsModel?.Destination?.ForEach(item => {
                            if (counter == 0)
                            {
                                EcommercePurchase.Add("qsp_destination", item);
                                eventData.Add("destination", item?.ToUpper());
                            }
                            else
                            {
                                EcommercePurchase.Add($"qsp_destination{counter}", item);
                            }
                            counter++;
                        });
                    }
                    // Start dates fill qsp_date/date and then the numbered slots in both maps, as
                    // departures do in SearchFlight.
                    if (ecommercePurchaseAnalticsModel?.StartDate != null && ecommercePurchaseAnalticsModel.StartDate?.Count > 0)
                    {
                        int counter = 0;
                        ecommercePurchaseAnalticsModel?.StartDate?.ForEach(item => {
                            if (counter == 0)
                            {
                                EcommercePurchase.Add("qsp_date", item);
                                eventData.Add("date", item);
                            }
                            else
                            {
                                EcommercePurchase.Add($"qsp_date{counter}", item);
                                eventData.Add($"date{counter}", item);
                            }
                            counter++;
                        });
                    }
                    // End dates start at slot 1 and fill a slot in each map only where the start
                    // dates left it empty. Example: StartDate [s0] with EndDate [e0] adds
                    // qsp_date1=e0 and date1=e0.
                    if (ecommercePurchaseAnalticsModel?.EndDate != null && ecommercePurchaseAnalticsModel.EndDate?.Count > 0)
                    {
                        int counter = 1;
                        ecommercePurchaseAnalticsModel?.EndDate?.ForEach(item => {
                            if (counter == 1)
                            {
                                if (!EcommercePurchase.ContainsKey("qsp_date1"))
                                {
                                    EcommercePurchase.Add("qsp_date1", item);
                                }
                                if (!eventData.ContainsKey("date1"))
                                {
                                    eventData.Add($"date1", item);
                                }
                            }
                            else
                            {
                                if (!EcommercePurchase.ContainsKey($"qsp_date{counter}"))
                                {
                                    EcommercePurchase.Add($"qsp_date{counter}", item);
                                }
                                if (!eventData.ContainsKey($"date{counter}"))
                                {
                                    eventData.Add($"date{counter}", item);
                                }
                            }
                            counter++;
                        });
                    }
                    // Flight numbers go only into eventData, as fnumber, fnumber1 and onward.
                    if (ecommercePurchaseAnalticsModel?.FlightNumber != null && ecommercePurchaseAnalticsModel.FlightNumber?.Count > 0)
                    {
                        int counter = 0;
                        ecommercePurchaseAnalticsModel?.FlightNumber?.ForEach(element => {
                            if (counter == 0)
                            {
                                eventData.Add("fnumber", element);
                            }
                            else
                            {
                                if (!eventData.ContainsKey($"fnumber{counter}"))
                                {
                                    eventData.Add($"fnumber{counter}", element);
                                }
                            }
                            counter++;
                        });
                    }
                    // BlueKai gets its map first, and the purchase click event follows only when
                    // IsSLInfinity is set.
                    bk.PutAll(EcommercePurchase);
                    if (Settings.Current.IsSLInfinity)
                    {
                        try
                        {
                            JalteLinSdk.GetInstance.SendClickedEvent<string>("bookingcomfirmationpage", "purchase", "purchase", eventData);
                        }
                        catch (Exception ex)
                        {
                            Utility.ErrorLog(ex, String.Concat(GetType().FullName, " Infinity  SDK"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, String.Concat(GetType().FullName, ".", GetType().Name));
            }
        }
        /// <summary>
        /// Ancillary step, which writes only to BlueKai and sends no click event. Its map starts
        /// with a fixed app_name entry rather than screen_name, followed by code, amount and
        /// passenger name, each a single space when missing.
        /// </summary>
        public void AncillaryOnExtra(AncillaryExtraDMPModel ancillaryExtraDMPModel)
        {
            try
            {
                if(ancillaryExtraDMPModel != null && context != null && context == Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext)
                {
                    Dictionary<string, string> SearchFlight = new Dictionary<string, string>();
                    {
                        SearchFlight.Add("app_name", "Skyways Mobile Client");
                        SearchFlight.Add("AncillaryCode", ancillaryExtraDMPModel?.AncillaryCode ?? " ");
                        SearchFlight.Add("Amount", ancillaryExtraDMPModel?.Amount ?? " ");
                        SearchFlight.Add("PassengerName", ancillaryExtraDMPModel?.PassengerName ?? " ");
                    };
                    bk.PutAll(SearchFlight);
                }
            }
            catch(Exception ex)
            {
                Utility.ErrorLog(ex, string.Concat(GetType().FullName, ".", GetType().Name));
            }
        }
        /// <summary>
        /// Seat step, BlueKai only. Its guard compares the stored context with
        /// Android.App.Application.Context instead of the current activity's application context,
        /// so it acts only when those are the same reference.
        /// </summary>
        public void SeatReseverOnExtra(ReseveSeatExtraDMPModel reseveSeatExtraDMPModel)
        {
            try
            {
                if(reseveSeatExtraDMPModel != null && context != null && context == Android.App.Application.Context)
                {
                    Dictionary<string, string> SearchFlight = new Dictionary<string, string>();
                    {
                        SearchFlight.Add("screen_name", "seatselectionpage");
                        SearchFlight.Add("SeatNumber", reseveSeatExtraDMPModel?.SeatNumber ?? " ");
                        SearchFlight.Add("SeatAmount", reseveSeatExtraDMPModel?.SeatAmount ?? " ");
                    };
                    bk.PutAll(SearchFlight);
                }
            }
            catch(Exception ex)
            {
                Utility.ErrorLog(ex, string.Concat(GetType().FullName, ".", GetType().Name));
            }
        }
        /// <summary>
        /// Upgrade step, BlueKai only, recording the class name and price, each a single space when
        /// missing.
        /// </summary>
        public void UpGradeClassOnExra(UpGradeClassExtraDMPModel upGradeClassExtraDMPModel)
        {
            try
            {
                if(upGradeClassExtraDMPModel != null && context != null && context == Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext)
                {
                    Dictionary<string, string> SearchFlight = new Dictionary<string, string>();
                    {
                        SearchFlight.Add("screen_name", "flightupgradepage");
                        SearchFlight.Add("UpGradeClassName",upGradeClassExtraDMPModel?.ClassName ?? " ");
                        SearchFlight.Add("PriceOfClass",upGradeClassExtraDMPModel?.PriceOfClass ?? " ");
                    };
                    bk.PutAll(SearchFlight);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, string.Concat(GetType().FullName, ".", GetType().Name));
            }
        }

        /// <summary>
        /// Sign-up step for JoinSelroRia, BlueKai only. Profile fields are stored as given, with a
        /// single space for missing ones. Email and phone digests are added under e_id_s and
        /// p_id_s, so the phone number appears both raw and hashed in the same map.
        /// </summary>
        public void JoinSelroRia(JoinSelroRiaDMPModel joinSelroRiaDMPModel)
        {
            try
            {
                if(joinSelroRiaDMPModel != null && context != null && context == Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext)
                {
                    Dictionary<string, string> SearchFlight = new Dictionary<string, string>();
                    {
                        SearchFlight.Add("screen_name", "joinSelroRiapage");
                        SearchFlight.Add("PhoneNumber", joinSelroRiaDMPModel?.PhoneNumber ?? " ");
                        SearchFlight.Add("DateOfBirth", joinSelroRiaDMPModel?.DateOfBirth ?? " ");
                        SearchFlight.Add("Country", joinSelroRiaDMPModel?.Country ?? " ");
                        SearchFlight.Add("City",joinSelroRiaDMPModel?.City ?? " ");
                        SearchFlight.Add("Gender",joinSelroRiaDMPModel?.Gender ?? " ");
                        SearchFlight.Add("Nationality",joinSelroRiaDMPModel?.Nationality ?? " ");
                        SearchFlight.Add("POBox",joinSelroRiaDMPModel?.POBox ?? " ");
                        SearchFlight.Add("FrequsentFliyerNumber",joinSelroRiaDMPModel?.FrequsentFliyerNumber ?? " ");
                    };
                    // The email digest is added only when hashing produced a non-blank result,
                    // just as in PassengerDetail.
                    var e_id_s = CreateSHA256(joinSelroRiaDMPModel?.EmailAddress);
                    {
                        if (e_id_s != null && !string.IsNullOrEmpty(e_id_s) && !string.IsNullOrWhiteSpace(e_id_s))
                        {
                            SearchFlight.Add("e_id_s", e_id_s);
                        }
                    }
                    var p_id_s = CreateSHA256(joinSelroRiaDMPModel?.PhoneNumber);
                    {
                        if (p_id_s != null && !string.IsNullOrEmpty(p_id_s) && !string.IsNullOrWhiteSpace(p_id_s))
                        {
                            SearchFlight.Add("p_id_s", p_id_s);
                        }
                    }
                    bk.PutAll(SearchFlight);
                }
            }
            catch(Exception ex)
            {
                Utility.ErrorLog(ex, string.Concat(GetType().FullName, ".", GetType().Name));
            }
        }
        /// <summary>
        /// Sign-in step. The model is only checked for null, and BlueKai receives just the screen
        /// name.
        /// </summary>
        public void SignInSelroRia(SignInSelroRiaDMPModel signInSelroRiaDMPModel)
        {
            try
            {
                if(signInSelroRiaDMPModel != null && context != null && context == Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext)
                {
                    Dictionary<string, string> SearchFlight = new Dictionary<string, string>();
                    {
                        SearchFlight.Add("screen_name", "loginSelroRiapage");
                    };
                    bk.PutAll(SearchFlight);
                }
            }
            catch(Exception ex)
            {
                Utility.ErrorLog(ex, string.Concat(GetType().FullName, ".", GetType().Name));
            }
        }
        /// <summary>
        /// Language step, the only step method with no null or context guard: a null model sends a
        /// null language value and a null wt.lang. BlueKai gets LanguageName and the click event
        /// gets LanguageENName, both lower-cased. The click event ignores IsSLInfinity.
        /// </summary>
        public void OnLanguageChanged(LanguagePreferenceDMPModel languagePreferenceDMPModel)
        {
            try
            {
                Dictionary<string, string> SearchFlight = new Dictionary<string, string>();
                {
                    SearchFlight.Add("screen_name", "changelanguagepage");
                    SearchFlight.Add("language", languagePreferenceDMPModel?.LanguageName?.ToLower());
                };
                Dictionary<string, string> eventData = new Dictionary<string, string>()
                {
                    {"wt.lang",languagePreferenceDMPModel?.LanguageENName?.ToLower()}
                };
                bk.PutAll(SearchFlight);
                try
                {
                    JalteLinSdk.GetInstance.SendClickedEvent<string>("changelanguagepage", "changelanguage", "changelanguage", eventData);
                }
                catch(Exception ex)
                {
                    Utility.ErrorLog(ex,String.Concat(GetType().FullName," Infinity  SDK"));
                }
            }
            catch(Exception ex)
            {
                Utility.ErrorLog(ex, string.Concat(GetType().FullName, ".", GetType().Name));
            }
        }
        /// <summary>
        /// Listener callback from BlueKai, registered through the constructor. Both of its
        /// arguments are ignored.
        /// </summary>
        public void OnDataPosted(bool p0, string p1)
        {

        }
        /// <summary>
        /// Reapplies Settings.Current.IsAnalyticsEnabled to the BlueKai client. Call it after that
        /// setting changes, since otherwise the client keeps the value it got at construction.
        /// </summary>
        public void EnableAndDisableAnalytics()
        {
            
            try
            {
                // The if has no braces, so only the SetOptIn line is conditional. When the context
                // differs, the call does nothing.
                if (context != null && context == Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext)
                bk.SetOptIn(Settings.Current.IsAnalyticsEnabled);
            }
            catch(Exception ex)
            {
                Utility.ErrorLog(ex,String.Concat(GetType().FullName,".",GetType().Name));
            }
        }
        /// <summary>
        /// Returns the SHA-256 digest of the UTF-8 bytes of value as lower-case hex. The 32 digest
        /// bytes always become 64 characters, so a five-character input still yields 64. Null input
        /// gives null and an error gives a single space; the callers here treat both as no result.
        /// </summary>
        public string CreateSHA256(string value)
        {
            try
            {
                if(value == null)
                {
                    return null;
                }
                StringBuilder Sb = new StringBuilder();
                using (var hash = System.Security.Cryptography.SHA256.Create())
                {
                    Encoding enc = Encoding.UTF8;
                    Byte[] result = hash.ComputeHash(enc.GetBytes(value));
                    // Format x2 writes each byte as two lower-case hex digits with a leading zero,
                    // so byte 10 becomes 0a and the output length stays fixed.
                    foreach (Byte b in result)
                        Sb.Append(b.ToString("x2"));
                }
                return Sb.ToString();
            }
            catch(Exception ex)
            {
                Utility.ErrorLog(ex, String.Concat(GetType().FullName, ".", GetType().Name));
                return " ";
            }
        }
    }
}
