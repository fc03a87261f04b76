namespace DallaVex.Shared
{
    /// <summary>
    /// The airport service's clients as the pay-later code names them: the same three priority
    /// clients ApiService builds over the airport list API; a null address falls back to
    /// Keys.MicroServiceUrl.
    /// </summary>
    public class ApiAirportService : ApiService
    {
        public ApiAirportService(string apiBaseAddress) : base(apiBaseAddress)
        {
        }
    }
}
