/*
 * Carry-on baggage details: a free allowance, an untyped excess-baggage list and extra free text.
 */
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class CarryOnBaggage
    {
        public FreeBaggageAllowance FreeBaggageAllowance { get; set; }
        public List<object> ExcessBaggage { get; set; }
        public string AdditionalInfo { get; set; }
    }
}
