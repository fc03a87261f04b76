/*
 * Exposes a ScrollToProperty event that listeners handle with a ScrollToPropertyHandler.
 */
namespace DallaVex.Shared
{
    public interface INotifyScrollToProperty
    {
        event ScrollToPropertyHandler ScrollToProperty;
    }
}
