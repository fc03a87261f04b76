/*
 * Platform hook to colour, hide or show the status bar, with the colour given either as a string
 * or as a Xamarin.Forms Color.
 */
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public interface IStatusBarManager
    {
        void SetColor(string color);

        void SetColor(Color color);

        void HideStatusBar();

        void ShowStatusBar();
    }
}
