using System;
using System.Net;
using System.Net.Sockets;
using DallaVex.Shared;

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
            Keys.MicroServiceUrl = url;
            return backend;
        }
    }
}
