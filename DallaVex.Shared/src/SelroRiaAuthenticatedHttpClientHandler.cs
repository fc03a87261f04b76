using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    /// <summary>
    /// The same header rule as AuthenticatedHttpClientHandler, for the loyalty (SelroRia) APIs,
    /// whose token comes from Authentication.GetSelroRiaAccessToken.
    /// </summary>
    public class SelroRiaAuthenticatedHttpClientHandler : AuthenticatedHttpClientHandler
    {
        public SelroRiaAuthenticatedHttpClientHandler(Func<Task<string>> getToken = null, HttpMessageHandler innerHandler = null)
            : base(getToken, innerHandler)
        {
        }
    }
}
