/*
 * Hotel-and-visa request kinds; Eligibility is 0, so it is the default value.
 */
namespace DallaVex.CheckInUpgrade
{
    public enum HotelAndVisaRequestType
    {
        Eligibility = 0,
        BookHotelAndVisa = 1,
        SendHotelAndVisaEmail = 2
    }
}
