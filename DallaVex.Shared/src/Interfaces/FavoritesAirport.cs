/*
 * Declares a class implementing IFavoritesAirport that adds no members.
 */
namespace DallaVex.Shared.Interfaces
{
    public class  FavoritesAirport : IFavoritesAirport
    {

    }
}
