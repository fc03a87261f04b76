/*
 * Check-in lookup kinds explicitly numbered 1 to 4, so a default 0 matches no member.
 */
namespace DallaVex.Shared
{
    public enum Check_InType
    {
        VCR = 1,
        PNR = 2,
        FFP = 3,
        FLIGHT = 4
    }
}
