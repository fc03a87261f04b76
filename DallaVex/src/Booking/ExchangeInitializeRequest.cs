namespace DallaVex.Booking
{
    /// <summary>
    /// Looks up a booking for exchange by PNR, passenger name and email.
    /// </summary>
    public class ExchangeInitializeRequest
    {
        /// <summary>
        /// gets or sets pnr booking key
        /// </summary>
        public string PNR { set; get; }
        /// <summary>
        /// gets or sets firstName
        /// </summary>
        public string firstName { set; get; }
        /// <summary>
        /// gets or sets lastName
        /// </summary>
        public string lastName { set; get; }
        /// <summary>
        /// gets or sets email
        /// </summary>
        public string email { set; get; }
        /// <summary>
        /// Sent as text rather than bool, so the server decides how to read it.
        /// </summary>
        public string fareRulesRequired { set; get; }


    }



}
