using System.Net.Http;
using Refit;

namespace DallaVex
{
    /// <summary>
    /// The code was written for Refit 4, which serialised with Json.NET, and its DTOs carry
    /// Newtonsoft [JsonProperty] names. Found before Refit.RestService by all code in DallaVex.*,
    /// it builds Refit clients with the Newtonsoft serializer.
    /// </summary>
    public static class RestService
    {
        public static T For<T>(HttpClient client)
        {
            return Refit.RestService.For<T>(client, new RefitSettings(new NewtonsoftJsonContentSerializer()));
        }
    }
}
