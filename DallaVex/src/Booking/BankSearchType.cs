namespace DallaVex.Booking
{
    /// <summary>
    /// What the bank payment page is opened for; BALANCETOPAY pays the balance of a held booking.
    /// </summary>
    public enum BankSearchType
    {
        BALANCETOPAY
    }
}
