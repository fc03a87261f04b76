/*
 * Cabin classes numbered from 1; FIRST takes the next value, 4.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public enum CabinClassResponse
    {
        ECONOMY = (1),
        BUSINESS = (2),
        BOTH = (3),
        FIRST
    }
}
