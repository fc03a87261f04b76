using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xamarin.Forms;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// The start: the app is started the way AndroidHost does (MainApplication, the splash
    /// LaunchActivity, then MainActivity loading App) against the backend in-process, and Home
    /// shows in the Shell with what the backend served.
    /// </summary>
    public class StartTests
    {
        static string FreeUrl()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return $"http://127.0.0.1:{port}/";
        }

        [Fact]
        public void The_app_starts_on_Home_with_what_the_backend_serves()
        {
            var url = FreeUrl();
            // Read by Keys' static constructor, which runs on the app's first use of Keys.
            Environment.SetEnvironmentVariable("DALLAVEX_SERVICES", url);
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            using (new HostSession())
            {
                DallaVex.Shared.Keys.MicroServiceUrl = DallaVex.Shared.Keys.CurrentProdUrl = url;
                var host = AndroidHost.Host.Start();

                Assert.Equal("MainActivity", host.Top.GetType().Name);
                var shell = Assert.IsAssignableFrom<Shell>(Application.Current.MainPage);
                Assert.Equal("Home", shell.CurrentPage?.GetType().Name);

                // Home's cards come from the backend's home page list: its first card is for one
                // country only (ET), and a new install has no default airport country yet, so the
                // first card shown is "Check in online".
                string screen = host.Screen.Render();
                for (int i = 0; i < 100 && !screen.Contains("Check in online"); i++)
                {
                    Thread.Sleep(100);
                    screen = host.Screen.Render();
                }
                Assert.Contains("Home", screen);
                Assert.Contains("Check in online", screen);
                Assert.DoesNotContain("Fly to Nairobi", screen);
            }
        }
    }
}
