/*
 * Price shapes: award prices use whole-number amounts, base prices use double amounts, each with a
 * currency.
 */
using Newtonsoft.Json;

namespace DallaVex.Booking
{
    public class BaseAwardPrice
    {
        public int amount { get; set; }
        public string currency { get; set; }
    }

    public class BasePrice
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }
}
