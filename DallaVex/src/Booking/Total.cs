/*
 * Total price alternatives as a list of Amount lists, created empty on construction.
 */
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class Total 
    {
        public List<List<Amount>> alternatives { get; set; }
        public Total()
        {
            alternatives = new List<List<Amount>>();
        }
    }
}
