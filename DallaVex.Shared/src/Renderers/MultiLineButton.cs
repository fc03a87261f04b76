/*
 * Declares a Xamarin.Forms Button subclass that adds no behaviour of its own.
 */
using Xamarin.Forms;

namespace DallaVex.Shared.Renderers
{
    public class MultiLineButton : Button
    {
        public MultiLineButton()
        {
        }
    }
}
