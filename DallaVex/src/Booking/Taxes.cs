namespace DallaVex.Booking
{
    /// <summary>
    /// One tax row of a stored booking's price details (name, rounded amount, currency).
    /// </summary>
    public class Taxes
    {
        public string Name { get; set; }
        public string Price { get; set; }
        public string Currency { get; set; }
    }
}
