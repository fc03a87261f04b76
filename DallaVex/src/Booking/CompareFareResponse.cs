namespace DallaVex.Booking
{
    #region For Ancillary Operation

    /// <summary>
    /// Response payload Data
    /// </summary>
    public class CompareFareResponse
    {

    }
    #endregion
}
