/*
 * Builds three Refit clients for the home-page images API, one per Fusillade priority, each
 * created on first access to its property. Every client sends requests through a rate-limiting
 * handler at its priority, which wraps a handler that adds a token from the shared Authentication
 * instance. Each client has a five-minute timeout.
 */
using System;
using System.Net.Http;
using DallaVex.Shared;
using Fusillade;
using Refit;

namespace DallaVex
{
    public class ApiHomePageImagesService : IApiHomePageImagesService
    {
        /// <summary>
        /// Read when a client is first created, not in the constructor, so changing this field
        /// before the first property access changes the base address; a non-null apiBaseAddress
        /// argument takes precedence.
        /// </summary>
        public string ApiBaseAddress = Keys.MicroServiceUrl;

        readonly Lazy<IHomePageImagesApi> _background;
        readonly Lazy<IHomePageImagesApi> _userInitiated;
        readonly Lazy<IHomePageImagesApi> _speculative;
        Authentication authentication = new Authentication();

        public ApiHomePageImagesService(string apiBaseAddress = null)
        {
            try
            {
                IHomePageImagesApi createClient(HttpMessageHandler messageHandler)
                {
                    return RestService.For<IHomePageImagesApi>(
                        new HttpClient(messageHandler)
                        {
                            BaseAddress = new Uri(apiBaseAddress ?? ApiBaseAddress),
                            Timeout = TimeSpan.FromMinutes(5)
                        }
                        );
                }

                // Nothing is built here: each Lazy runs its factory once, on the first Value read,
                // and later reads return the same client.
                _background = new Lazy<IHomePageImagesApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Background)));
                _userInitiated = new Lazy<IHomePageImagesApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.UserInitiated)));
                _speculative = new Lazy<IHomePageImagesApi>(() => createClient(new RateLimitedHttpMessageHandler(new AuthenticatedHttpClientHandler(authentication.GetToken), Priority.Speculative)));
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        public IHomePageImagesApi Background
        {
            get { return _background.Value; }
        }

        public IHomePageImagesApi UserInitiated
        {
            get { return _userInitiated.Value; }
        }

        public IHomePageImagesApi Speculative
        {
            get { return _speculative.Value; }
        }
    }
}
