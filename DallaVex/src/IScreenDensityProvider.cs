/*
 * Supplies the device's screen density as a single float value.
 */
namespace DallaVex
{
    public interface IScreenDensityProvider
    {
        float Density { get; }
    }
}
