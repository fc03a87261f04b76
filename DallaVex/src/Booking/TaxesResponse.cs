/*
 * Tax alternatives with the same shape as Fare; the constructor starts the list empty.
 */
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class TaxesResponse
    {
        public TaxesResponse()
        {
            alternatives = new List<IList<Amount>>();
        }
        public IList<IList<Amount>> alternatives { get; set; }
    }
}
