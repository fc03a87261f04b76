/*
 * Reads and sets the current CultureInfo and returns a device path string.
 */
using System.Globalization;

namespace DallaVex.Shared
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        void SetLocale(CultureInfo ci);
        string GetDevicePath();
    }
}
