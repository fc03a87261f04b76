using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Travel Bank authentication API login request.
    /// </summary>
    public class TravelBankLoginRequest
    {
        /// <summary>
        /// Holds a plain password; keep this object out of logs.
        /// </summary>
        public string userId { get; set; }
        public string password { get; set; }
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
    }
}
