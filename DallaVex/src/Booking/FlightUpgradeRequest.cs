namespace DallaVex.Booking
{
    /// <summary>
    /// Identifies the booking to upgrade by PNR and last name.
    /// </summary>
    public class FlightUpgradeRequest
    {
        /// <summary>
        /// gets or sets PNR
        /// </summary>
        public string PNR { get; set; }
        /// <summary>
        /// gets or sets last name
        /// </summary>
        public string LastName { get; set; }
    }
}
