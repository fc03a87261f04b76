/*
 * Fare price alternatives; the constructor creates the outer list empty. It uses IList of IList,
 * unlike Total's List of List.
 */
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class Fare
    {
        public Fare()
        {
            alternatives = new List<IList<Amount>>();
        }
        public IList<IList<Amount>> alternatives { get; set; }
    }
}
