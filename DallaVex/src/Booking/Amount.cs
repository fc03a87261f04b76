/*
 * Adds no members to BasePrice; item type of the Fare, tax and Total alternatives.
 */
namespace DallaVex.Booking
{
    public class Amount : BasePrice
    {
    }
}
