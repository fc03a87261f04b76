namespace DallaVex.Booking
{
    /// <summary>
    /// The pre-order meal eligibility request the ticket confirmation page sends for its PNR.
    /// </summary>
    public class MealMenuAncillaryRequest
    {
        public string PNR { get; set; }
        public string LastName { get; set; }
        public System.Collections.Generic.List<DallaVex.Shared.CookieSabreDataRequestKeyValues> SabreCookies { get; set; }
        public string askOnlinePrice { get; set; }
    }
}
