/*
 * Overlay status display for progress, success, error, or progress with an image resource, with
 * Dismiss to hide it.
 */
namespace DallaVex.Shared
{
    public interface IHUDProvider
    {
        void DisplayProgress(string message);
        void DisplaySuccess(string message);
        void DisplayError(string message);
        void Dismiss();
        void DisplayProgressImage(string message, string resourceId);
    }
}
