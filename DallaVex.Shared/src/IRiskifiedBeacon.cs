/*
 * Platform hook that logs a visited URL and renews the session token.
 */
namespace DallaVex.Shared
{
   public interface IRiskifiedBeacon
    {
        void LogRequest(string url);
        void UpdateSessionToken();
    }
}
