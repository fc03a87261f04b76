using System;
using System.Linq;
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
        [Fact]
        public void The_app_starts_on_Home_with_what_the_backend_serves()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;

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
