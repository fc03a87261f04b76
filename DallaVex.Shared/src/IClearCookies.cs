/*
 * Platform hook with a single action: clear stored cookies.
 */
namespace DallaVex.Shared
{
    public interface IClearCookies
    {
        void Clear();
    }
}
