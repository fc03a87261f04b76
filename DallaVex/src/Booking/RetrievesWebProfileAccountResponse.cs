/*
 * Request and logout bodies carry only cookie data. The account response returns the user and a
 * loyalty-refresh error flag, and TravelBankDetails wraps a balance.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class RetrievesWebProfileAccountRequest
    {
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
    }

    public class RetrievesWebProfileAccountResponse : OperationResult
    {
        public User user { get; set; }
        public bool loyaltyRefreshError { get; set; }
    }

    public class TravelBankDetails
    {
        public Amount balance { get; set; }
    }

    public class WebProfileLogOutRequest
    {
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
    }
}
