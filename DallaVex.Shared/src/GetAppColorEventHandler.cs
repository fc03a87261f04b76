/*
 * Synchronous callback that returns a Xamarin.Forms Color for the AppColorEventArgs it receives.
 */
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public delegate Color GetAppColorEventHandler(object source, AppColorEventArgs args);
}
