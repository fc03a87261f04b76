using System.Globalization;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public static class AirportCityExtensions
    {
        /// <summary>
        /// The city's name in Amharic when the resources hold one under the English name, else the
        /// name as given; used beside Ethiopian-calendar dates.
        /// </summary>
        public static string EthiopianAirportCityMap(this string city)
        {
            if (string.IsNullOrEmpty(city))
                return city;
            try
            {
                var key = city.Replace(" ", "");
                return DallaVex.Shared.Resources.ResourceManager.GetString(key, new CultureInfo("am")) ?? city;
            }
            catch (System.Exception ex)
            {
                Utility.ErrorLog(ex, typeof(AirportCityExtensions).FullName);
                return city;
            }
        }
    }
}
