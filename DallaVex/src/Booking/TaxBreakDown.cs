using System.Collections.Generic;

namespace DallaVex.Booking
{
    /// <summary>
    /// The taxes of one passenger type in the trip summary's price breakdown.
    /// </summary>
    public class TaxBreakDown
    {
        public string PassengerType { get; set; }
        public double TaxValue { get; set; }
        public List<TaxBreakDownDetail> taxBreakDownDetails { get; set; }
    }

    /// <summary>
    /// One named tax row of a TaxBreakDown.
    /// </summary>
    public class TaxBreakDownDetail
    {
        public string taxName { get; set; }
        public string taxValue { get; set; }
    }

    /// <summary>
    /// The signed-in user's details the trip summary is read for.
    /// </summary>
    public class RegistrationInfo
    {
    }
}
