using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Tests
{
    /// <summary>
    /// Starts the backend stand-in in-process on a free 127.0.0.1 port and points the app's
    /// service address at it, as DALLAVEX_SERVICES does at start.
    /// </summary>
    static class TestBackend
    {
        public static string FreeUrl()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return $"http://127.0.0.1:{port}/";
        }

        public static IDisposable Start()
        {
            var url = FreeUrl();
            var backend = Backend.BackendHost.Start(url.TrimEnd('/'));
            Keys.MicroServiceUrl = Keys.selroRiaApiPathProd = url;
            return backend;
        }

        /// <summary>Waits up to ten seconds for what the app does in the background.</summary>
        public static async Task Until(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                await Task.Delay(100);
        }
    }

    /// <summary>Records the toasts the app shows.</summary>
    sealed class ToastRecorder : IToastNotifier
    {
        public readonly List<string> Shown = new List<string>();
        public Task<bool> Notify(ToastNotificationType type, string title, string description, TimeSpan duration, object context = null)
        {
            lock (Shown) Shown.Add(description);
            return Task.FromResult(true);
        }
        public void HideAll() { }
    }

    /// <summary>Records the pages the app pushes and the alerts it shows (what PageServiceHandler does on the phone).</summary>
    sealed class Navigation : IDisposable
    {
        public readonly List<Page> Pushed = new List<Page>();
        public readonly List<string> Alerts = new List<string>();
        readonly PushAsyncEventHandler push;
        readonly PushModalAsyncEventHandler modal;
        readonly DisplayAlertAsyncEventHandler alert;

        public Navigation()
        {
            push = (s, e) => { lock (Pushed) Pushed.Add(e.page); return Task.CompletedTask; };
            modal = (s, e) => { lock (Pushed) Pushed.Add(e.page); return Task.CompletedTask; };
            alert = (s, e) => { lock (Alerts) Alerts.Add(e.Message); return Task.FromResult(true); };
            PageService.GetPageServiceInstance.PushAsyncEvent += push;
            PageService.GetPageServiceInstance.PushModalAsyncEvent += modal;
            PageService.GetPageServiceInstance.DisplayAlertAsyncEvent += alert;
        }

        public T Last<T>() where T : Page { lock (Pushed) return Pushed.OfType<T>().LastOrDefault(); }

        public void Dispose()
        {
            PageService.GetPageServiceInstance.PushAsyncEvent -= push;
            PageService.GetPageServiceInstance.PushModalAsyncEvent -= modal;
            PageService.GetPageServiceInstance.DisplayAlertAsyncEvent -= alert;
        }
    }
}
