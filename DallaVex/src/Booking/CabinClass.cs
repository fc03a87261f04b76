/*
 * Cabin class codes numbered from 3: ECONOMY is 3, BUSINESS 4 and BOTH 5.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public enum CabinClass
    {
        ECONOMY = (3),
        BUSINESS = (4),
        BOTH = (5)
    }
}
