using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using DallaVex.Shared;
using Xamarin.Forms;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// The Android head on the AndroidHost start: a push notification opened from another app
    /// brings the app back through UrbanAirshipReceiver, and Home's toolbar opens the inbox
    /// (mPoint: ScannerTests, from the payment page).
    /// </summary>
    public class AndroidHeadTests
    {
        [Fact]
        public void An_opened_push_notification_shows_in_the_inbox()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    host.Push("Your flight ET500 is boarding");
                    // Tapped from another app, the notification brings the app back to Home, whose toolbar opens the inbox.
                    host.OpenPush();
                    Assert.Equal("Home", ManageTripTests.CurrentPage());
                    host.Screen.Do("tap Notifications");

                    var shell = Assert.IsAssignableFrom<Shell>(Application.Current.MainPage);
                    ListView list = null;
                    for (int i = 0; i < 100 && !(list?.ItemsSource?.Cast<PushNotification>().Any() ?? false); i++)
                    {
                        Thread.Sleep(100);
                        list = shell.CurrentPage?.FindByName<ListView>("PushNotificationsList");
                    }
                    Assert.Equal("PushNotificationPage", shell.CurrentPage?.GetType().Name);
                    Assert.Contains(list.ItemsSource.Cast<PushNotification>(), n => n.Message == "Your flight ET500 is boarding");
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void A_push_whose_action_is_not_a_link_shows_in_the_inbox()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // A push that tags the device: its first action's value is a list, not a link.
                    host.Broadcast(UrbanAirship.AirshipReceiver.CreatePushIntent(UrbanAirship.AirshipReceiver.ActionPushReceived,
                        "Fares to Dubai from USD 299", "Deals", "{\"add_tags_action\":[\"deals\"]}", null, 1900));
                    Assert.Contains("Fares to Dubai from USD 299", host.Screen.Do("tap Notifications"));
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }
    }

    /// <summary>
    /// The started app (one per test process) navigates through its PageServiceHandler, the first
    /// subscriber of the shared PageService's events. A test on the started app subscribes one for
    /// its run and takes it off at the end, so the other tests' recorders (TestBackend.Navigation)
    /// are the subscribers again.
    /// </summary>
    sealed class HostSession : IDisposable
    {
        public HostSession()
        {
            // Tests run before may have set Application.Current to their own Application.
            if (AndroidHost.Host.Current != null)
                Application.Current = Xamarin.Forms.Platform.Android.Headless.HeadlessPlatform.Application;
            Activator.CreateInstance(typeof(PushNotification).Assembly.GetType("DallaVex.PageServiceHandler", true));
            // The phone's toast provider and locale again, where a test before registered its own.
            DependencyService.RegisterSingleton<IToastNotifier>(new DallaVex.ToastNotifier());
            DependencyService.Register<ILocalize, DallaVex.Droid.Localize>();
            // Each test on the started app begins on Home, whatever the test before left open.
            if (AndroidHost.Host.Current != null)
                ManageTripTests.BackHome(AndroidHost.Host.Current);
        }

        public void Dispose()
        {
            var service = DallaVex.Shared.PageService.GetPageServiceInstance;
            foreach (var field in typeof(DallaVex.Shared.PageService).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.GetValue(service) is Delegate d && d.GetInvocationList().All(x => x.Target?.GetType().Name == "PageServiceHandler"))
                    field.SetValue(service, null);
            }
        }
    }
    /// <summary>The app started the way AndroidHost does, against the backend in-process.</summary>
    sealed class StartedApp : IDisposable
    {
        readonly IDisposable backend;
        readonly HostSession session;
        public AndroidHost.Host Host { get; }

        // One address for the process: the started app's pages keep the services they were made with.
        static readonly string url = TestBackend.FreeUrl();

        public StartedApp()
        {
            backend = Backend.BackendHost.Start(url.TrimEnd('/'));
            session = new HostSession();
            // Read by Keys' static constructor, which runs on the app's first use of Keys.
            Environment.SetEnvironmentVariable("DALLAVEX_SERVICES", url);
            Keys.MicroServiceUrl = Keys.CurrentProdUrl = Keys.selroRiaApiPathProd = url;
            bool first = AndroidHost.Host.Current == null;
            Host = AndroidHost.Host.Start();
            if (first)
                FirstStart = PassFirstStart(Host);
        }

        /// <summary>The screens the process's first start showed, as PassFirstStart passed it.</summary>
        internal static string[] FirstStart { get; private set; }

        /// <summary>
        /// The first start as a user passes it: the walkthrough shows the privacy policy, accepted
        /// and saved, then the walkthrough is skipped to Home. Returns the screens, first to last.
        /// </summary>
        static string[] PassFirstStart(AndroidHost.Host host) =>
            new[] { host.Screen.Render(), host.Screen.Do("tap Accept"), host.Screen.Do("tap Save Selection"), host.Screen.Do("tap Skip All & Save") };

        public void Dispose()
        {
            session.Dispose();
            backend.Dispose();
        }
    }
}
