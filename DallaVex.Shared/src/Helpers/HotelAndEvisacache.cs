/*
 * Declares an internal class whose only member is an empty public constructor.
 */
namespace DallaVex.Shared.Helpers
{
    class HotelAndEvisacache
    {
        public HotelAndEvisacache()
        {
        }
    }
}
