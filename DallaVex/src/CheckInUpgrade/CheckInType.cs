/*
 * Check-in lookup kinds numbered 1 to 9, with None as 0, the default.
 */
namespace DallaVex.CheckInUpgrade
{
    public enum CheckInType
    {
        VCR = 1,
        PNR = 2,
        FFP = 3,
        FLIGHT = 4,
        LastName = 5,
        Web = 6,
        ConvTik = 7,
        EREDOCPNR = 8,
        OnlineCheckIn = 9,
        None = 0
    }
}
