namespace DallaVex.Booking.Models.CancelAndRefund.Init
{
    /// <summary>
    /// One price form (amount and currency) in the refund service's "alternatives" lists.
    /// </summary>
    public class Alternative
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }
}
