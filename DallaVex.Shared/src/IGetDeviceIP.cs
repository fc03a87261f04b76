/*
 * Platform hook that returns the device's IP address as a string.
 */
namespace DallaVex.Shared
{
    public interface IGetDeviceIP
    {
        string GetDeviceIP();
    }
}
