/*
 * Holds a lazily created singleton and a lazily created HttpClient shared for calls to the
 * microservice. The client is built on the first read of MicroServiceHttpClient.Value. It takes
 * its base address from Keys.MicroServiceUrl, caps the response buffer at 256000 bytes and sends
 * an Accept header for JSON.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace DallaVex.Shared
{
	public sealed class Constants
    {
        
        Constants() {
        }
        public static readonly Lazy<Constants> GetAppInstance = new Lazy<Constants>(() =>
        {
            return new Constants();
        }); 

        public static readonly Lazy<HttpClient> MicroServiceHttpClient = new Lazy<HttpClient>(() =>
        {
            var client = new HttpClient
            {
                BaseAddress = new Uri(Keys.MicroServiceUrl),
                MaxResponseContentBufferSize = 256000
            };
			// Clearing first leaves JSON as the only accepted media type on every request made
			// with this client.
			client.DefaultRequestHeaders.Accept.Clear();
			client.DefaultRequestHeaders.Accept.Add(
				new MediaTypeWithQualityHeaderValue("application/json"));

			return client;
        });



    }
}
