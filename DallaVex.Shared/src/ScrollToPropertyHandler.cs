/*
 * Delegate called with the name of a property to scroll to.
 */
namespace DallaVex.Shared
{
    public delegate void ScrollToPropertyHandler(string PropertyName);
}
