// Stand-in for the Fusillade package (not served by NuGet here): the Priority enum and
// RateLimitedHttpMessageHandler, which hands each request on to the inner handler.
using System.Net.Http;

namespace Fusillade
{
    public enum Priority
    {
        Explicit = 0,
        Speculative = 10,
        UserInitiated = 100,
        Background = 20,
    }

    public class RateLimitedHttpMessageHandler : DelegatingHandler
    {
        readonly Priority priority;

        public RateLimitedHttpMessageHandler(HttpMessageHandler handler, Priority basePriority)
            : base(handler ?? new HttpClientHandler())
        {
            priority = basePriority;
        }
    }
}
