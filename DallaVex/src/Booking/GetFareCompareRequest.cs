/*
 * Request for a fare comparison, naming shopping baskets by integer hash codes, along with the
 * comparison type, a brand ID and the cookie data.
 */
using DallaVex.Booking;
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class GetFareCompareRequest
    {

        public List<int> ShoppingBasketHashCode { get; set; }
        public CookieSabreDataRequest CookieSabreDataRequest { get; set; }
        public CompareFareType CompareFareType { get; set; }
        public string BrandID { get; set; }
    }
}
