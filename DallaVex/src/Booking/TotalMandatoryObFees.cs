/*
 * Fee alternatives with untyped entries; the constructor starts the list empty.
 */
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class TotalMandatoryObFees
    {
        public TotalMandatoryObFees()
        {
            alternatives = new List<object>();
        }
        public List<object> alternatives { get; set; }
    }
}
