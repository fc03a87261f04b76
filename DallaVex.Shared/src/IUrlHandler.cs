/*
 * Opens the app for a URL, with an optional type that defaults to null.
 */
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IUrlHandler
    {
        Task<bool> OpenAppFromUrl(string url,string type = null);
    }
}
