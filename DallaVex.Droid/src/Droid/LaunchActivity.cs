/*
 * Splash launcher activity that plays a Lottie animation and starts MainActivity when the
 * animation ends. While the animation runs, OnCreate reads any deep-link URI from the launching
 * intent. A link with a pnr is written into Settings for payment. A link without one becomes a
 * DynamicLinkModel flight search, which is handed to DynamicLink.GiveData. A "type" parameter also
 * loads sabre cookies into a shared global. Parse failures are only written to the console, so the
 * splash still moves on to MainActivity.
 */
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Com.Airbnb.Lottie;
using DallaVex.Droid.Providers;
using DallaVex.Shared;
using Newtonsoft.Json;
using static DallaVex.Shared.Utility;



namespace DallaVex.Droid
{
    /// <summary>
    /// MainLauncher makes this the app's entry activity; with NoHistory it is dropped from the back
    /// stack once MainActivity covers it, so Back never returns to the splash.
    /// </summary>
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true)]
    public class LaunchActivity : Activity, Animator.IAnimatorListener
    {
        /// <summary>
        /// async void is forced by the override signature; nothing in the body awaits, so all the
        /// parsing runs synchronously on the UI thread.
        /// </summary>
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(DallaVex.Droid.Resource.Layout.splash);
            LottieAnimationView lottieAnimationView;
            lottieAnimationView = FindViewById<LottieAnimationView>(Resource.Id.navaidlogo_transition);

            /*When launch image is loaded app freezes if hardware acceleration is enabled. Currently setting it to software mode on Nougat only. */
            if (Android.OS.Build.VERSION.SdkInt == Android.OS.BuildVersionCodes.N ||
                Android.OS.Build.VERSION.SdkInt == Android.OS.BuildVersionCodes.NMr1)
            {
                lottieAnimationView.SetRenderMode(RenderMode.Software);
            }
            // Registering this activity as the listener is what drives navigation, because
            // OnAnimationEnd starts MainActivity.
            lottieAnimationView.AddAnimatorListener(this);

            try
            {
                // Intent.Data is null for a normal icon launch, so everything below runs only for
                // deep-link launches.
                var uri = Intent.Data;
                if (uri != null)
                {
                    var pnr = uri?.GetQueryParameter("pnr");
                    var lastName = uri?.GetQueryParameter("lastName");
                    var source = uri?.GetQueryParameter("type");
                    var sebrejson = uri?.GetQueryParameter("sebrejson");

                    // A "type" parameter marks a launch from the web payment flow; "sebrejson" is
                    // then parsed as a JSON list of cookie key/value pairs and
                    // DynamicPaymentFromWeb is set.
                    if (source != null)
                    {
                        SabreCookieGlobalVariables.SabreCookies = JsonConvert.DeserializeObject<List<CookieSabreDataRequestKeyValues>>(sebrejson);
                        Settings.Current.DynamicPaymentFromWeb = true;
                    }
                    if (lastName != null)
                    {
                        Settings.Current.DynamicLinkLastName = lastName;
                    }
                    // When pnr is present the link targets payment for an existing booking, and
                    // the search model in the else branch is not built.
                    if (pnr != null)/*Check if PNR is present in dynamic link*/
                    {
                        Settings.Current.DynamicLinkPNR = pnr;
                        Settings.Current.IsDynamicLinkForPayment = true;
                    }
                    else
                    {
                        var dynamicLinkModel = new DynamicLinkModel();
                        var passengerNumbers = new PassengersNumber();

                        /*Set values in model*/
                        var journeyTypeString = uri?.GetQueryParameter("journeyType");
                        if (journeyTypeString != null)
                        {
                            // Enum.TryParse here is case-sensitive, so "OneWay" matches at once;
                            // the branches below retry case-insensitively, e.g. "oneway" equals
                            // the lowered enum name and yields TripType.OneWay.
                            if (Enum.TryParse(journeyTypeString, out TripType tripAsEnum))
                            {
                                dynamicLinkModel.JourneyType = tripAsEnum;
                            }
                            else
                            {
                                if (journeyTypeString?.ToLower() == Enum.GetName(typeof(TripType), TripType.OneWay)?.ToLower())
                                {
                                    dynamicLinkModel.JourneyType = TripType.OneWay;
                                }
                                else if (journeyTypeString?.ToLower() == Enum.GetName(typeof(TripType), TripType.Return)?.ToLower())
                                {
                                    dynamicLinkModel.JourneyType = TripType.Return;
                                }
                                else if (journeyTypeString?.ToLower() == Enum.GetName(typeof(TripType), TripType.Multi)?.ToLower())
                                {
                                    dynamicLinkModel.JourneyType = TripType.Multi;
                                }
                                else
                                {
                                    // An unrecognised journey type falls back to Return, the same
                                    // as a missing one.
                                    dynamicLinkModel.JourneyType = TripType.Return;
                                }
                            }
                        }
                        else
                        {
                            dynamicLinkModel.JourneyType = TripType.Return;
                        }
                        // Multi-city links skip every field below, so their model carries only the
                        // journey type and a passenger object with no counts set.
                        if (dynamicLinkModel.JourneyType == TripType.OneWay || dynamicLinkModel.JourneyType == TripType.Return)/*If journeyType != Multi*/
                        {
                            var origin = uri?.GetQueryParameter("origin");
                            if (origin != null)
                            {
                                dynamicLinkModel.Origin = origin;
                            }

                            var destination = uri?.GetQueryParameter("destination");
                            if (destination != null)
                            {
                                dynamicLinkModel.Destination = destination;
                            }

                            var promoCode = uri?.GetQueryParameter("promoCode");
                            if (promoCode != null)
                            {
                                dynamicLinkModel.Promocode = promoCode;
                            }

                            var cabinClassString = uri?.GetQueryParameter("cabin");
                            if (cabinClassString != null)
                            {
                                // Cabin matching is case-sensitive only; a missing or unrecognised
                                // cabin ends up as CabinClassName.F.
                                if (Enum.TryParse(cabinClassString, out CabinClassName cabinClassAsEnum))
                                {
                                    dynamicLinkModel.BookingClass = cabinClassAsEnum;
                                }
                                else
                                {
                                    if (cabinClassString == Enum.GetName(typeof(CabinClassName), CabinClassName.E))
                                    {
                                        dynamicLinkModel.BookingClass = CabinClassName.E;
                                    }
                                    else if (cabinClassString == Enum.GetName(typeof(CabinClassName), CabinClassName.B))
                                    {
                                        dynamicLinkModel.BookingClass = CabinClassName.F;
                                    }
                                    else if (cabinClassString == Enum.GetName(typeof(CabinClassName), CabinClassName.F))
                                    {
                                        dynamicLinkModel.BookingClass = CabinClassName.F;
                                    }
                                    else
                                    {
                                        dynamicLinkModel.BookingClass = CabinClassName.F;
                                    }
                                }
                            }
                            else
                            {
                                dynamicLinkModel.BookingClass = dynamicLinkModel.BookingClass = CabinClassName.F;
                            }

                            /*fill departure Date*/
                            var departDate = uri?.GetQueryParameter("date");
                            if (departDate != null)
                            {
                                dynamicLinkModel.DepartDate = departDate;
                            }
                            // Only Return journeys read date1 as the return date; one-way models
                            // always carry an empty return date.
                            if (dynamicLinkModel.JourneyType == TripType.Return) /*fill return Date if journeyType is Return */
                            {
                                var returnDate = uri?.GetQueryParameter("date1");
                                if (returnDate != null)
                                {
                                    dynamicLinkModel.ReturnDate = returnDate;
                                }
                            }
                            else
                            {
                                dynamicLinkModel.ReturnDate = string.Empty;
                            }

                            /*Calculate PassengerCount*/
                            var ADT = uri?.GetQueryParameter("ADT");
                            if (ADT != null)
                            {
                                passengerNumbers.ADT = ADT;
                            }
                            else
                            {
                                passengerNumbers.ADT = "1";// Default value
                            }

                            var CHD = uri?.GetQueryParameter("CHD");
                            if (CHD != null)
                            {
                                passengerNumbers.CHD = CHD;
                            }
                            else
                            {
                                passengerNumbers.CHD = "0";// Default value
                            }

                            var INF = uri?.GetQueryParameter("INF");
                            if (INF != null)
                            {
                                passengerNumbers.INF = INF;
                            }
                            else
                            {
                                passengerNumbers.INF = "0";// Default value
                            }
                            // Reset whenever a one-way or return link is parsed; multi-city links
                            // leave it untouched.
                            Settings.Current.IsDynamicLinkUsed = false;
                        }

                        dynamicLinkModel.Passenger = passengerNumbers;
                        /*If Model is not null pass it on*/
                        if (dynamicLinkModel != null)
                        {
                            // The model is passed on with whatever subset of fields the link
                            // supplied; fields absent from the link keep their default values.
                            new DynamicLink().GiveData(dynamicLinkModel);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors such as a malformed sebrejson are only printed; the animation listener
                // was registered before the try, so navigation to MainActivity still happens.
                System.Console.WriteLine("LaunchActivity Error occured :- " + ex.Message);
            }
        }

        /// <summary>
        /// Cancel, repeat and start events are ignored; only the end of the animation matters.
        /// </summary>
        public void OnAnimationCancel(Animator animation)
        {
        }

        public void OnAnimationEnd(Animator animation)
        {
            // Fires once when the splash animation finishes and is the only path from this
            // activity to MainActivity.
            this.StartActivity(new Intent(Android.App.Application.Context, typeof(MainActivity)));
        }

        public void OnAnimationRepeat(Animator animation)
        {
        }

        public void OnAnimationStart(Animator animation)
        {
        }
        protected override void OnResume()
        {
            base.OnResume();
        }
    }
}
