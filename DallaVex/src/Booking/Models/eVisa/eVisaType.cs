/*
 * Defines eVisa types and application steps, both numbered from 1, so a default zero matches no
 * member.
 */
namespace DallaVex.Booking.Models.eVisa
{
    public enum eVisaType
    {
        Conference = 1,
        Tourist = 2
    }

    public enum SelectedStep
    {
        Summary = 1,
        Start = 2,
        ArrivalInfo = 3,
        PersonalInfo = 4,
        SupportingDocs = 5,
        Review = 6

    }
}
