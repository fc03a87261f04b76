namespace DallaVex.Shared
{
    /// <summary>
    /// One phone of the member profile (UserInfo.phones); type is e.g. MOBILE.
    /// </summary>
    public class Phones
    {
        public string type { get; set; }
        public string countryCode { get; set; }
        public string number { get; set; }
    }
}
