/*
 * Start and stop switches for the platform location service.
 */
namespace DallaVex.Shared
{
    public interface ILocationServices
    {
        void StartLocationService();
        void StopLocationService();
    }
}
