/*
 * Platform hook handed an HTML string to save; it returns nothing to the caller.
 */
namespace DallaVex.Shared
{
    public interface IOpenBrowser
    {
        void SaveString(string htmlString);
    }
}
