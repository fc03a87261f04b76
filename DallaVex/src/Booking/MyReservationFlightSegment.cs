using System.Collections.Generic;

namespace DallaVex.Booking
{
    /// <summary>
    /// A stored reservation's segment with its fares by passenger type and its taxes, read by the
    /// trip summary's price breakdown.
    /// </summary>
    public class MyReservationFlightSegment
    {
        public MyReservationFlight flight { get; set; }
        public List<TaxBreakDown> TaxBreakDown { get; set; }
    }

    public class MyReservationFlight
    {
        public List<MyReservationFareDetail> fareDetails { get; set; }
    }

    public class MyReservationFareDetail
    {
        public List<MyReservationPassengerFare> passengerFares { get; set; }
    }

    public class MyReservationPassengerFare
    {
        public PassengerTypeCode PaxType { get; set; }
        public double totalFareAmount { get; set; }
    }

    public enum PassengerTypeCode
    {
        ADT,
        CHD,
        INF
    }

    /// <summary>
    /// The price breakdown rows whose labels the trip summary shows untranslated in Amharic.
    /// </summary>
    public enum EnActionType
    {
        BaseFare,
        Taxes,
        SurCharges,
        Ancillaries,
        Total
    }

    public static class StringAmountExtensions
    {
        /// <summary>
        /// The leading number of a formatted amount ("1,234 USD" gives 1234), 0 when there is none.
        /// </summary>
        public static double ToDouble(this string value)
        {
            var number = new string((value ?? string.Empty).TrimStart().TakeWhileNumber());
            return double.TryParse(number, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var result) ? result : 0;
        }

        static char[] TakeWhileNumber(this string value)
        {
            var chars = new List<char>();
            foreach (var c in value)
            {
                if (char.IsDigit(c) || c == '.' || c == ',') chars.Add(c); else break;
            }
            return chars.ToArray();
        }
    }
}
