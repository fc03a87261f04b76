/*
 * Async lookup that resolves a color code string to a Xamarin.Forms Color.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public interface IAppResource
    {
        Task<Color> OnGetAppColorAsync(string colorCode);
    }
}
