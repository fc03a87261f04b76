/*
 * Supplies the platform's HttpMessageHandler, the handler an HttpClient sends its requests
 * through.
 */
using System.Net.Http;

namespace DallaVex.Shared
{
    public interface INetworkUtilities
    {
        HttpMessageHandler GetHttpMessageHandler();
    }
}
