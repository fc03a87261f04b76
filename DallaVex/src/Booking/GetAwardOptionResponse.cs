/*
 * Response for award options: the shared OperationResult plus untyped messages, payment details
 * and the returned cookie data.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class GetAwardOptionResponse : OperationResult
    {
        public List<object> messages { get; set; }
        public Payment payment { get; set; }
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
    }

}
