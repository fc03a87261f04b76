/*
 * Hosts the Xamarin.Forms application on Android and connects it to platform services and a
 * card-payment SDK. OnCreate sets up analytics, plugins, dependency services and the Forms app in
 * a fixed order, and stores the screen size in density-independent units. Later lifecycle,
 * permission, back-press and activity-result events are passed to the plugins and scanner that
 * need them. Toolbar action items are inflated through a cached reflective constructor so that
 * single-character titles can be drawn in an icon font. Payment starts at InitializePayment, which
 * builds the MPoint client from mPointAppConstant and sends a signed request; the SDK then answers
 * through the delegate methods, where DisplayCards runs UpdateOtherPaymentOptions and
 * ItemClickAsync to update the transaction with the backend and open the wallet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Util;
using Java.Lang;
using Java.Lang.Reflect;

using Com.Garralin.Sdk;
using Com.Garralin.Sdk.Client;
using Com.Garralin.Sdk.Dao;
using static Com.Garralin.Sdk.Dao.ClientInfo;
using Com.Garralin.Sdk.Interfaces;
using static Com.Garralin.Sdk.Dao.CountryConfig;
using Com.Garralin.Sdk.Dao.Order;
using Java.Net;
using Xamarin.Forms;
using System.Threading.Tasks;
using Java.Util;
using DallaVex.Booking;
using DallaVex.Booking.Models.Payment;
using DallaVex.Shared;
using DallaVex.Droid.Views;
using DallaVex.Droid.Model;
using DallaVex.Shared.Interface.mPoint;
using Exception = System.Exception;
using View = Android.Views.View;
using Button = Android.Widget.Button;
using Result = Android.App.Result;

namespace DallaVex.Droid
{
    /// <summary>
    /// SingleTask launch mode means a later launch, including a return link with the "mporeturn"
    /// scheme and any host, reaches the running instance through OnNewIntent rather than creating a
    /// second activity. Orientation and screen-size changes are handled without recreating the
    /// activity, so OnCreate runs only once for a rotation-spanning session.
    /// </summary>
    [Activity(Label = "Minelor Airlines",
		Icon = "@drawable/ic_launcher",
                Theme = "@style/MyTheme",
           MainLauncher = false,
            LaunchMode = LaunchMode.SingleTask,
    ConfigurationChanges = ConfigChanges.Orientation
                          | ConfigChanges.ScreenSize)]
    [IntentFilter(new[] { Intent.ActionView },
                  Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
                  DataHost = "*",
                  DataScheme = "mporeturn")]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity,
       Microblink.Forms.Droid.IMicroblinkScannerAndroidHostActivity, IMPointWalletDelegate, IMPointDelegate , IMPointSchemeOwnerDelegate, IMPoint3DSecureDelegate
    {
        // Static handle to the activity, assigned in OnCreate only after base.OnCreate has run. It
        // stays null if OnCreate throws before that point.
        internal static MainActivity Instance;
        // Static payment choice that UpdateOtherPaymentOptions compares against the SDK's card
        // names. It must be set before the SDK reports its cards; if it is null, that comparison
        // throws and the list is left unchanged.
        internal static PaymentConfig selectedPaymentConfig;
        // Supplies every value that InitializePayment sends (URLs, transaction ids, client and
        // account ids, amount, contact data) and the PNR written into each payment log entry. It
        // must be assigned before InitializePayment or any SDK callback runs.
        internal mPointAppConstants mPointAppConstant;
        // Created by InitializePayment and read again by ItemClickAsync to find the card passed to
        // InitWallet. It is null until initialisation has succeeded.
        internal MPoint _MPoint;

        public Android.App.Activity HostActivity => this;
        // OnActivityResult routes only results carrying this request code to
        // currentScannerImplementation.
        public int ScanActivityRequestCode => 101;
        // Set by ScanningStarted so that the scanner's later activity result can be handed back to
        // the scanner that started it.
        public Microblink.Forms.Droid.MicroblinkScannerImplementation currentScannerImplementation;
        private IPaymentService _paymentService;
        private MPointPaymentDetailPage mPointPaymentDetailPage;
        private Firebase.Analytics.FirebaseAnalytics firebaseAnalytics;
        private ICalleTo _calleTo;
        // The whole setup runs inside one try block. An exception logs and skips every later step;
        // for example, a failure in the Firebase calls means LoadApplication never runs and
        // Instance stays unset.
        protected override async void OnCreate(Bundle bundle)
        {
            // FormsAppCompatActivity inflates these layouts during base.OnCreate, so they must be
            // assigned before that call.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;
            try
            {
                // The Firebase app must be initialised before FirebaseAnalytics.GetInstance below
                // can return a usable instance.
                Firebase.FirebaseApp.InitializeApp(this);
XamEffects.Droid.Effects.Init();
Rg.Plugins.Popup.Popup.Init(this, bundle);
               
                firebaseAnalytics = Firebase.Analytics.FirebaseAnalytics.GetInstance(this);
                firebaseAnalytics.SetAnalyticsCollectionEnabled(true);
                firebaseAnalytics.SetCurrentScreen(this, "Home Page", GetType().FullName);
                // The user id is attached only when a channel id is already stored. Otherwise
                // analytics events stay anonymous.
                if (Settings.Current.ChannelId != null)
                {
                    firebaseAnalytics.SetUserId(Settings.Current.ChannelId);
                }
                DallaVex.Droid.Providers.JalteLinSdk.Configure(MainApplication.getInstance());
                _calleTo = new CalleTo();
                Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this, bundle);
                ZXing.Net.Mobile.Forms.Android.Platform.Init();
                global::Xamarin.Essentials.Platform.Init(this, bundle);

                // Registers this activity as the scanner host so that the scanner can start its
                // activity from here and receive results with ScanActivityRequestCode.
                Microblink.Forms.Droid.MicroblinkScannerFactoryImplementation.AndroidHostActivity = this;

                DallaVex.Droid.Helpers.RiskifiedBeacon bt = new Helpers.RiskifiedBeacon();
                bt.StartBeacon(Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext);
                AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
                {
                  
                };

                AndroidX.LocalBroadcastManager.Content.LocalBroadcastManager.GetInstance(this);
                // Restricts .NET HTTP traffic in the process to TLS 1.2 before any service call is
                // made.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                base.OnCreate(bundle);

                // Published only after base.OnCreate, so code reading Instance sees an activity
                // whose base setup has finished.
                Instance = this;
                Window.SetSoftInputMode(SoftInput.AdjustPan);
                // Flags must be set before Forms.Init, which reads them during initialisation.
                Forms.SetFlags(new string[] { "CollectionView_Experimental", "FastRenderers_Experimental", "Brush_Experimental" });
                Forms.Init(this, bundle);
                Refractored.XamForms.PullToRefresh.Droid.PullToRefreshLayoutRenderer.Init();
                FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);
                // These registrations come before LoadApplication so that the App constructor and
                // its first pages can resolve the services.
                DependencyService.Register<NetworkUtilities>();
                DependencyService.Register<AppVersionProvider>();
                DependencyService.Register<ScreenDensityProvider>();
                DependencyService.Register<Localize>();
                DependencyService.Register<StatusBarManager>();
                var colorDrawable = new ColorDrawable(Android.Graphics.Color.Transparent);
				this.ActionBar?.SetIcon(colorDrawable);


				Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
				// A refresh timeout of zero stops ServicePointManager from reusing cached DNS
				// results between connections.
				System.Net.ServicePointManager.DnsRefreshTimeout = 0;
				// Only before API 23 is the status bar coloured light gray here; later releases
				// keep the theme colour.
				if (Build.VERSION.SdkInt < BuildVersionCodes.M)
				{
					Window.SetStatusBarColor(Android.Graphics.Color.LightGray);
				}


				Lottie.Forms.Droid.AnimationViewRenderer.Init();
				// Runs after Forms.Init and every renderer init above, since the App's first pages
				// need them in place.
				LoadApplication(new App());
				int screenWidth = Resources.DisplayMetrics.WidthPixels;
				int screenHeight = Resources.DisplayMetrics.HeightPixels;

				// Obtain the related screen density
				float density = Resources.DisplayMetrics.Density;

				// Assign a density-independent version of the physical screen size to a static public field in the App class
				App.ScreenWidth = (screenWidth - 0.5f) / density;
				// Worked example: a 1080 x 2340 pixel screen at density 3.0 gives (1079.5 / 3) =
				// 359.83 by (2339.5 / 3) = 779.83. These values are computed once, so they keep
				// the size from the orientation the app was launched in.
				App.ScreenHeight = (screenHeight - 0.5f) / density;
				DallaVex.Shared.Settings.Current.ScreenWidth = (screenWidth - 0.5f) / density;
				DallaVex.Shared.Settings.Current.ScreenHeight = (screenHeight - 0.5f) / density;
				// Called after LoadApplication, so the default culture only affects threads whose
				// culture is resolved from this point on.
				InitThaiArabCalendarCrashFix();
				Microsoft.AppCenter.AppCenter.LogLevel = Microsoft.AppCenter.LogLevel.Verbose;
            }
            catch(Exception e)
            {
                DallaVex.Shared.Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
            }

        }

        // A launch while the task exists, such as a return through the mporeturn scheme, lands
        // here and pops the Forms navigation stack to its root page. The intent's contents are not
        // read.
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            DallaVex.Shared.PageService.GetPageServiceInstance.OnPopToRoot();
        }

        // Sets en-US as the default culture for threads that have not set their own.
        // Culture-sensitive formatting and calendars on those threads then use the en-US Gregorian
        // rules rather than the device locale.
        static void InitThaiArabCalendarCrashFix()
		{
			System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
		}



        // True from OnResume until the next OnPause, so it reflects whether the activity is in the
        // foreground.
        public static bool IsRunning { get; private set; }
        protected override void OnPause()
        {
            IsRunning = false;
            base.OnPause();
        }



        protected override void OnResume()
        {
            try
            {
                IsRunning = true;
                base.OnResume();
            }
            catch(Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

		internal static Android.Content.Context CurrentContext
		{
            get;
            private set;
        }

        public void OnPushIOError(string p0)
        {
        }

        public void OnPushIOSuccess()
        {
        }

		// Subscribes this activity to two MessagingCenter messages: status-bar translucency
		// requests from StatusBarHelper and the restart request from Localize. The subscriber key
		// is this instance.
		private void InitMessageCenterSubscriptions()
		{
			MessagingCenter.Instance.Subscribe<StatusBarHelper, bool>(this, "TranslucentStatusChange", OnTranslucentStatusRequest);
			MessagingCenter.Instance.Subscribe<Localize>(this, Keys.RestartApp, OnRestartApp);

        }

        private void OnTranslucentStatusRequest(StatusBarHelper helper,
                                                bool makeTranslucent)
		{
			MakeStatusBarTranslucent(makeTranslucent);
		}

		// Passing true draws the app behind a transparent status bar by adding the
		// LayoutFullscreen and LayoutStable flags. Passing false restores the theme's
		// colorPrimaryDark and normal layout.
		private void MakeStatusBarTranslucent(bool makeTranslucent)
		{
            try
            {
                if (makeTranslucent)
                {
                    SetStatusBarColor(Android.Graphics.Color.Transparent);
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                        Window.DecorView.SystemUiVisibility =
                            (StatusBarVisibility)SystemUiFlags.LayoutFullscreen | (StatusBarVisibility)SystemUiFlags.LayoutStable;
                }
                else
                {
                    using (TypedValue typedValue = new TypedValue())
                    {
                        // If the theme does not define colorPrimaryDark, the status bar keeps
                        // whatever colour it already had.
                        if (Theme.ResolveAttribute(Resource.Attribute.colorPrimaryDark, typedValue, true))
                        {
                            Android.Graphics.Color color = new Android.Graphics.Color(typedValue.Data);
                            SetStatusBarColor(color);

                        }
                    }
                    // Setting Visible replaces the whole flag set, which clears the fullscreen and
                    // stable layout flags added by the translucent branch.
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                        Window.DecorView.SystemUiVisibility =
                            StatusBarVisibility.Visible;
                }

            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
            }
		}


		// Handles the RestartApp message. It builds an intent for MainActivity with a "crash"
		// extra and the NewTask and ClearTask flags, then ends the activity and the process.
		private void OnRestartApp(Localize obj)
		{
            try
            {
                Intent mainIntent = new Intent(this, typeof(MainActivity));
                mainIntent.PutExtra("crash", true);
                mainIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);

                Android.App.PendingIntent pendingIntent = Android.App.PendingIntent.GetActivity(Android.App.Application.Context.ApplicationContext,
                                                          0, mainIntent, PendingIntentFlags.OneShot);
                AlarmManager mgr = (Android.App.AlarmManager)MainApplication.getInstance().GetSystemService(Context.AlarmService);

                this.Finish();

                // Exits the process with status 2 right after Finish is requested, so no code
                // after this line runs on success.
                Java.Lang.JavaSystem.Exit(2);
            }
            catch(Exception e)
            {
                Utility.ErrorLog(e, "MainActivity.OnRestartApp()");
            }
        }


        // Passes the result to the Permissions plugin first so that its pending permission
        // requests complete, then to the base activity.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        private static Typeface typeface;
        // Loaded lazily from the app's assets and shared by every toolbar item. If loading throws,
        // the error is logged, null is returned and the next read tries again because the field
        // stays null.
        public static Typeface Typeface
        {
            get
            {
                try
                {
                    if (typeface == null)
                    {
                        typeface = Typeface.CreateFromAsset(Android.App.Application.Context.ApplicationContext.Assets, "fontawesomeWebfont.ttf");

                    }
                }
                catch (Exception e)
                {
                    Utility.ErrorLog(e, "MainActivity.Typeface");
                }
                return typeface;
            }
        }

// The two request-code checks are independent, and both run before the base call. A failure
// anywhere is logged and also skips base.OnActivityResult.
protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                if (requestCode == ScanActivityRequestCode)
                {
                    currentScannerImplementation?.OnActivityResult(requestCode, resultCode, data);
                }
                // The result reaches _calleTo only when it is Ok, carries extras and has a
                // "responseDate" string. The result code is passed on as its enum name, for
                // example "Ok".
                if (requestCode == _calleTo.GetActivityRequestCode() && resultCode == Result.Ok && data != null && data.Extras != null)
                {
                    string dateResponse = data.Extras.GetString("responseDate");
                    if (dateResponse != null)
                    { _calleTo.OnActivityResult(requestCode, resultCode.ToString(), dateResponse); }
                }
                base.OnActivityResult(requestCode, resultCode, data);
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, currentScannerImplementation);
            }
        }

        // Stored so that OnActivityResult can return the scan result to the scanner that started
        // it.
        public void ScanningStarted(Microblink.Forms.Droid.MicroblinkScannerImplementation implementation)
        {
            try
            {
	            currentScannerImplementation = implementation;
            }
            catch(Exception e)
            {
	            Utility.ErrorLog(e, GetType().FullName + " . " + GetType().Name, implementation);
            }
        }

        // Static caches shared by every instance, filled on the first inflated action item. The
        // class loaded for the first matching name is reused for later calls, whatever name they
        // pass.
        private static Java.Lang.Class ActionMenuItemViewClass;
        private static Constructor ActionMenuItemViewConstructor;
        // Intercepts inflation of the toolbar action item view under both its support-library and
        // AndroidX names. When the custom path returns null, inflation falls back to the base
        // factory.
        public override View OnCreateView(string name, Context context, IAttributeSet attrs)
        {
            try
            {
                if (name.Equals("android.support.v7.view.menu.ActionMenuItemView", StringComparison.InvariantCultureIgnoreCase)
                    || name.Equals("androidx.appcompat.view.menu.ActionMenuItemView", StringComparison.InvariantCultureIgnoreCase))
                {
                    View action = CreateCustomToolbarItem(name, context, attrs);
                    if (action != null)
                    {
                        return action;
                    }
                }
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
            }
            return base.OnCreateView(name, context, attrs);
        }

        // Same interception as the overload above, for the factory variant that also receives the
        // parent view.
        public override View OnCreateView(View parent, string name, Context context, IAttributeSet attrs)
        {
            try
            {
                if (name.Equals("android.support.v7.view.menu.ActionMenuItemView", StringComparison.InvariantCultureIgnoreCase)
                    || name.Equals("androidx.appcompat.view.menu.ActionMenuItemView", StringComparison.InvariantCultureIgnoreCase))
                {
                    View action = CreateCustomToolbarItem(name, context, attrs);
                    if (action != null)
                    {
                        return action;
                    }
                }
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
            }
            return base.OnCreateView(parent, name, context, attrs);
        }

        // Builds the action item through its (Context, IAttributeSet) constructor, found by
        // reflection, and schedules a font change for one-character titles. Each failure step logs
        // and returns null so that the caller falls back to normal inflation.
        private View CreateCustomToolbarItem(string name, Context context, IAttributeSet attrs)
        {
            View androidView = null;
            try
            {
                try
                {
                    // Class.forName-style loading happens only once; a ClassNotFoundException logs
                    // and returns null and leaves the cache empty, so the next inflation tries
                    // again.
                    if (ActionMenuItemViewClass == null)
                        ActionMenuItemViewClass = ClassLoader.LoadClass(name);
                }
                catch (ClassNotFoundException exception)
                {
                    Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                    return null;
                }
                if (ActionMenuItemViewClass == null)
                {
                    return null;
                }

                // The constructor lookup is cached after its first success, so reflection cost is
                // paid once per process.
                if (ActionMenuItemViewConstructor == null)
                {
                    try
                    {
                        ActionMenuItemViewConstructor = ActionMenuItemViewClass.GetConstructor(new[]
                        {Java.Lang.Class.FromType(typeof(Context)), Java.Lang.Class.FromType(typeof (IAttributeSet))});
                    }
                    catch (SecurityException exception)
                    {
                        Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                        return null;
                    }
                    catch (NoSuchMethodException exception)
                    {
                        Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                        return null;
                    }
                }

                if (ActionMenuItemViewConstructor == null)
                {
                    return null;
                }

                try
                {
                    // The arguments must match the (Context, IAttributeSet) signature looked up
                    // above, in that order.
                    Java.Lang.Object[] objs = new Java.Lang.Object[]{context,(Java.Lang.Object)attrs};
                    androidView = (View)ActionMenuItemViewConstructor.NewInstance(objs);
                }
                catch (IllegalArgumentException exception)
                {
                    Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                    return null;
                }
                catch (InstantiationException exception)
                {
                    Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                    return null;
                }
                catch (IllegalAccessException exception)
                {
                    Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                    return null;
                }
                catch (InvocationTargetException exception)
                {
                    Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                    return null;
                }

                if (androidView == null)
                {
                    return null;
                }

                View currentView = androidView;

                // Posted to the current thread's looper, so the check runs after inflation returns
                // and sees the title that was assigned to the item after construction.
                new Android.OS.Handler().Post(() =>
                {
                    try
                    {
                        if (currentView is LinearLayout)
                        {
                            LinearLayout linearLayout = (LinearLayout)currentView;

                            for (int i = 0; i < linearLayout.ChildCount; i++)
                            {
                                Button _btn = linearLayout.GetChildAt(i) as Button;
                                if (_btn != null)
                                {
                                    string btnText = _btn.Text;
                                    // Only a one-character title gets the icon font at 18 dip. For
                                    // example, a title of "X" is restyled, while "Search" keeps
                                    // its normal font and size.
                                    if (!string.IsNullOrEmpty(btnText) && btnText.Length == 1)
                                    {
                                        _btn.SetTypeface(Typeface, Android.Graphics.TypefaceStyle.Normal);
                                        _btn.SetTextSize(ComplexUnitType.Dip, 18);
                                    }
                                }
                            }
                        }
                        else if (currentView is TextView)
                        {
                            TextView _btn = (TextView)currentView;
                            string btnText = _btn.Text;
                            if (!string.IsNullOrEmpty(btnText) && btnText.Length == 1)
                            {
                                _btn.SetTypeface(Typeface, Android.Graphics.TypefaceStyle.Normal);
                                _btn.SetTextSize(ComplexUnitType.Dip, 18);
                            }
                        }
                    }
                    catch (ClassCastException exception)
                    {
                        Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
                    }
                });
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
            }
            return androidView;
        }




        // Requires mPointAppConstant to be set. It creates _MPoint, builds a signature over the
        // customer and amount fields, and sends the initialise request; the SDK answers through
        // the delegate methods below.
        internal void InitializePayment()
        {
            try
            {
                // Logs the serialised constants under the PNR, using ErrorLog with a null
                // exception as a trace entry.
                Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name + "-InitializePayment-mPoint-" + mPointAppConstant.PNR, Newtonsoft.Json.JsonConvert.SerializeObject(mPointAppConstant));
                // An invalid Url or CallbackUrl throws here, before any SDK object exists, and
                // leads to the error page in the catch below.
                URL m_addr = new URL(mPointAppConstant.Url);
                URL callbackAddr = new URL(mPointAppConstant.CallbackUrl);
                _MPoint = new MPoint(m_addr,
                                                   this,
                                                   mPointAppConstant.TrnxId1,
                                                   mPointAppConstant.TrnxId2,
                                                   mPointAppConstant.ClientID,
                                                   mPointAppConstant.AccountID,
                                                   callbackAddr,
                                                   this,
                                                   null,
                                                   new RecordMap(),
                                                   new IDENTIFIERS[] { IDENTIFIERS.Guid });
                _MPoint.Mode = MPoint.OUTPUT_MODE.All;
                string customerReferenceId = mPointAppConstant.CustomerReferenceId;
                string currentDeviceId = _MPoint.DeviceID;
                string amount = mPointAppConstant.TotalAmount;
                // The amount text must use "." as its decimal separator because it is parsed with
                // the invariant culture.
                var totalAmount = float.Parse(amount, System.Globalization.CultureInfo.InvariantCulture);

                // The country code appears twice, around the mobile number. Worked example: client
                // 10007, reference "R1", amount "99.50", country 100, mobile "12345678", email
                // "E", device "D" gives "10007R199.510012345678100ED". The float prints as "99.5",
                // not as the original "99.50".
                var cs =  mPointAppConstant.ClientID.ToString() + customerReferenceId + totalAmount.ToString(System.Globalization.CultureInfo.InvariantCulture) + mPointAppConstant.CountryCode.ToString() + mPointAppConstant.Mobile + mPointAppConstant.CountryCode.ToString() + mPointAppConstant.Email + currentDeviceId;
                // The signature is sent with the payment info, so its input must be built from the
                // same values placed in MPointInitializePaymentInfo.
                string signature = DallaVex.Droid.mPoint.DroidOperations.generateHMAC(new Java.Lang.String(cs));
                string tokn = "<MPOINT_AUTH_TOKEN>";
                // A mobile number with inner separators, such as "555-0100", throws
                // FormatException here and ends in the error page.
                long mobile = long.Parse(mPointAppConstant.Mobile);

                // The device id comes from the SDK instance created above, the same value that was
                // included in the signed string.
                MPointClientInfo clientInfo = new MPointClientInfo(1, 1.0, mPointAppConstant.CountryCode, mobile, mPointAppConstant.Email, _MPoint.DeviceID, MPoint.LANGUAGES.Da, mPointAppConstant.CustomerReferenceId, IPAddress);
                var countryCodes = CountryConfig.COUNTRIES.Values.Get(mPointAppConstant.CountryCode);
                // The SDK takes the total in cents, so 123.45 is sent as 12345, the amount the
                // signature above reads as "123.45".
                MPointInitializePaymentInfo paymentInfo = new MPointInitializePaymentInfo((long)Math.Round(totalAmount * 100), (COUNTRIES)countryCodes, mPointAppConstant.CountryCode * 100, mobile, mPointAppConstant.Email, MPoint.LANGUAGES.Gb, customerReferenceId, null, signature, clientInfo, tokn);
                // Sends the request; results come back through the delegate methods of this
                // activity, such as DisplayCards or HandleError.
                _MPoint.Initialize(paymentInfo);
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, _MPoint?.ToString() + "-mPoint-" + mPointAppConstant.PNR);
                // Any failure (bad URL, unparsable amount or mobile, an SDK exception) shows the
                // error message page. The push is moved onto the UI thread because navigation must
                // happen there.
                RunOnUiThread(async () =>
                {
                    mPointMessageDisplay messageDisplayPage = new mPointMessageDisplay(MPointSDKStatus.HandleError, mPointAppConstant);
                    await PageService.GetPageServiceInstance.OnPushAsync(messageDisplayPage);
                });
            }
        }




        public Android.Webkit.WebView DisplayRaw3DSecureChallenge(MPoint p0)
        {
            return null;
        }

        // Shows the status message page and writes a trace entry with the PNR. The page push is
        // moved onto the UI thread with RunOnUiThread, as in the other callbacks that navigate.
        public void HandleStatus(IList<RecordMap> p0, Client p1, MPoint p2)
        {
            var account = p1.Status;
            Console.WriteLine(p2.ToString());
            RunOnUiThread(async () =>
            {
                mPointMessageDisplay messageDisplayPage = new mPointMessageDisplay(MPointSDKStatus.HandleStatus, mPointAppConstant);
                await PageService.GetPageServiceInstance.OnPushAsync(messageDisplayPage);
            });

            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR + p2?.ToString());
        }

        // Stores the returned account ID in the default shared preferences under the key held in
        // EuaId, then sends a local "DELETECARD" broadcast.
        public void HandleSuccessfulLogin(MPointAccountInfo accountInfo, MPointPersonalInfo p1, IList<MPointStoredCardInfo> p2, MPoint p3)
        {
           try
            {
                Intent intent = new Intent("DELETECARD");
                Android.Content.ISharedPreferencesEditor editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this).Edit();
                editor.PutInt(mPointAppConstant.EuaId, accountInfo.ID);
                // Commit writes synchronously, so receivers of the broadcast that follows can
                // already read the stored account ID.
                editor.Commit();
                AndroidX.LocalBroadcastManager.Content.LocalBroadcastManager.GetInstance(this).SendBroadcast(intent);
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);
            }
        }

        // Rebuilds paymentConfigList from the SDK's current card list; any failure is logged with
        // the PNR.
        public void DisplayWallet(MPointAccountInfo account, IList<MPointStoredCardInfo> cards, MPoint mpoint)
        {
            try
            {
                RunOnUiThread(() =>
                {
                     var cardCount = cards.Count;
                });
                UpdateOtherPaymentOptions(mpoint);
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);
            }
        }

        // Adds selectedPaymentConfig once for every SDK card whose Name equals its PaymentName.
        // For example, cards "Visa", "Visa" and "Amex" with a selected name of "Visa" produce a
        // list with the same config twice; no match produces an empty list.
        private void UpdateOtherPaymentOptions(MPoint mpoint)
        {
            List<PaymentConfig> paymentConfigList = new List<PaymentConfig>();

            try
            {
                if (mpoint != null)
                {
                    foreach (MPointCardInfo card in mpoint.Cards)
                    {
                        if(card.Name == selectedPaymentConfig.PaymentName)
                        {
                            paymentConfigList.Add(selectedPaymentConfig);
                        }
                    }
                    // The field is replaced only when mpoint is non-null and the loop finished. A
                    // null mpoint or an exception leaves the previous list in place.
                    this.paymentConfigList = paymentConfigList;
                }
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);
            }
        }
        // First reports the SDK transaction id and order number to the backend. Only when the
        // backend answers OK does it start the wallet for the chosen card type and show the
        // SDK-started page.
        public async Task ItemClickAsync(PaymentConfig paymentConfig, MPoint mpoint)
        {
	        try
	        {
                using (new HUD())
                {
                    _paymentService = new PaymentService(new ApiPaymentService());
                    // If the SDK has no transaction info, the id falls back to 0 and the order
                    // number to null.
                    UpdateTransactionRequest updateTransactionRequest = new UpdateTransactionRequest
                    {
                        TransactionId = mpoint?.TxnInfo?.ID ?? 0,
                        OrderId = mpoint?.TxnInfo?.OrderNo
                    };

                    var submitTelveRiaSDKUpdateTransactionResponse =
                        await _paymentService.SubmitTelveRiaSDKUpdateTransactionAsync(
                            Fusillade.Priority.UserInitiated, updateTransactionRequest, "Bearer OAUTH-TOKEN");

                    // The status is compared, ignoring case, with the enum name of
                    // OperationStatus.OK. Any other value shows the reservation alert with the
                    // PNR, returns to the root page and stops before the wallet starts.
                    if (!string.Equals(
                        submitTelveRiaSDKUpdateTransactionResponse.StatusAPI,
                        System.Enum.GetName(typeof(OperationStatus), OperationStatus.OK),
                        StringComparison.OrdinalIgnoreCase))
                    {
                        await PageService.GetPageServiceInstance.OnDisplayAlertAsync(
                            DallaVex.Shared.Resources.YourBookingHasBeenReserved + " " + mPointAppConstant.PNR + ".",
                            DallaVex.Shared.Resources.PleaseContactMinelorAirlinesToContinueThePaymentProcess,
                            DallaVex.Shared.Resources.Ok);
                        await PageService.GetPageServiceInstance.OnPopToRoot();
                        return;
                    }
                    // When no config is passed, the first entry built by UpdateOtherPaymentOptions
                    // is used. If that list is empty too, the card match below falls back to type
                    // 39.
                    paymentConfig = paymentConfig ?? paymentConfigList.FirstOrDefault();
                    RunOnUiThread(() =>
                    {
                        if (_MPoint.Cards != null)
                        {
                            // Array.Find returns the first card whose type ID matches, or null
                            // when none does.
                            MPointCardInfo selectedCard = System.Array.Find<MPointCardInfo>(new List<MPointCardInfo>(_MPoint.Cards).ToArray(), (MPointCardInfo card) =>
                            {
                                return card.Type.ID == (paymentConfig?.PaymentCardType ?? 39);
                            });
                            _MPoint.InitWallet(selectedCard, this, false, null);
                        }
                    });
                    // Posted after the wallet start above, so both run on the UI thread in that
                    // order.
                    RunOnUiThread(async () =>
                    {
                        mPointMessageDisplay messageDisplayPage = new mPointMessageDisplay(MPointSDKStatus.SDKStarted, mPointAppConstant);
                        await PageService.GetPageServiceInstance.OnPushAsync(messageDisplayPage);
                    });
                }
			}
	        catch (Exception e)
	        {
		        Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);
	        }
        }

        private void SetUpStoredCardAdapter()
        {

        }

        // Starts empty and is replaced whenever UpdateOtherPaymentOptions succeeds. Its first
        // entry is the default config used by DisplayCards and ItemClickAsync.
        internal IList<PaymentConfig> paymentConfigList = new List<PaymentConfig>();

        // The SDK's card list in p0 is not read; the cards come from mpoint through
        // UpdateOtherPaymentOptions. The order matters: the list must be rebuilt before
        // ItemClickAsync reads its first entry, and the detail page is pushed only after that call
        // completes.
        public void DisplayCards(IList<MPointCardInfo> p0, MPoint mpoint)
        {

            try
            {
                using (new HUD())
                {
                    RunOnUiThread(async () =>
                    {
                        UpdateOtherPaymentOptions(mpoint);
                        await ItemClickAsync(paymentConfigList.FirstOrDefault(), mpoint);
                       
                        mPointPaymentDetailPage = new MPointPaymentDetailPage(paymentConfigList.FirstOrDefault(), mPointAppConstant);
                        await PageService.GetPageServiceInstance.OnPushAsync(mPointPaymentDetailPage);
                    });
                }
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);
            }
        }

        // Like the other callbacks that only log, this writes a trace entry with the class name
        // and PNR through ErrorLog with a null exception and takes no further action.
        public void DisplayCreateAccount(MPointCardInfo p0, MPoint p1)
        {
            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);

        }

        // Shows the confirmation message page on the UI thread, then writes a trace entry with the
        // PNR.
        public void DisplayPaymentConfirmation(MPointTxnInfo p0, int p1, MPoint p2)
        {
            RunOnUiThread(async () =>
            {
                mPointMessageDisplay messageDisplayPage = new mPointMessageDisplay(MPointSDKStatus.DisplayPaymentConfirmation, mPointAppConstant);
                await PageService.GetPageServiceInstance.OnPushAsync(messageDisplayPage);
            });
            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);
        }

        public void DisplaySaveCard(MPointCardInfo p0, MPoint p1)
        {
            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);
        }

        public void DisplayVerifyMobile(MPointTxnInfo p0, MPoint p1)
        {
            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);

        }

        public void DisplayWalletConfirmation(MPointStoredCardInfo p0, MPoint p1)
        {
            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);
        }
        // Shows the error message page built from mPointAppConstant on the UI thread, then writes
        // a trace entry with the PNR.
        public void HandleError(Java.Lang.Exception p0, Client p1, MPoint p2)
        {
            RunOnUiThread(async () =>
            {
                mPointMessageDisplay messageDisplayPage = new mPointMessageDisplay(MPointSDKStatus.HandleError, mPointAppConstant);
                await PageService.GetPageServiceInstance.OnPushAsync(messageDisplayPage);
            });
            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);

        }

        public void HandleIdentification(int p0, int p1, long p2, Client p3, MPoint p4)
        {
            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);

        }

        public void HandleFoundAccountInfo(MPointUserInfo p0, MPoint p1)
        {
            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);

        }

        public void HandleFoundAddress(IList<MPointAddressInfo> p0, long p1, MPoint p2)
        {
            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);
        }

        public void HandleTransactionHistory(IList<MPointTxnHistoryInfo> p0, IList<MPointTxnHistoryInfo> p1, IList<MPointPurchaseInfo> p2, IList<MPointTransferInfo> p3, MPoint p4)
        {
            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);

        }

        // Shows the transaction-status message page on the UI thread, then writes a trace entry
        // with the PNR.
        public void HandleTxnStatus(MPointTxnStatusInfo p0, MPoint p1)
        {
            RunOnUiThread(async () =>
            {
                mPointMessageDisplay messageDisplayPage = new mPointMessageDisplay(MPointSDKStatus.HandleTxnStatus, mPointAppConstant);
                await PageService.GetPageServiceInstance.OnPushAsync(messageDisplayPage);
            });
            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);
        }

        public void Display3DSecureChallenge(MPoint3DSecureInfo p0, MPoint p1)
        {
            Utility.ErrorLog(null, GetType().FullName + "." + GetType().Name, "-mPoint-" + mPointAppConstant.PNR);
        }

        // The popup plugin handles the back press first. The base activity's back handling runs
        // only through the callback, which the plugin calls when no popup takes the press.
        public override void OnBackPressed()
	    {
            Rg.Plugins.Popup.Popup.SendBackPressed(() =>
            {
                base.OnBackPressed();
	        });
        }
    }
}
