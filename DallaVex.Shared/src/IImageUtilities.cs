/*
 * Resolves an image name to a Xamarin.Forms ImageSource.
 */
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public interface IImageUtilities
    {
        ImageSource GetImage(string imageName);
    }
}
