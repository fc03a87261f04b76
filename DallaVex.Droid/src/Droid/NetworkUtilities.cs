/*
 * Supplies the shared HTTP layer with an AndroidClientHandler with default settings, so HttpClient
 * requests go through Android's native networking stack.
 */
using System.Net.Http;
using Xamarin.Android.Net;

namespace DallaVex.Droid
{
    public class NetworkUtilities : DallaVex.Shared.INetworkUtilities
    {
        public HttpMessageHandler GetHttpMessageHandler()
        {
            return new AndroidClientHandler()
            {
                
            };
        }
    }
}
