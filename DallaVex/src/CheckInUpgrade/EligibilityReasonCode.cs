/*
 * Reasons a passenger fails eligibility, each naming missing passenger data such as identity
 * documents, addresses, emergency contact, visa or weight category. Values run from 1 to 7, and no
 * member is 0.
 */
namespace DallaVex.CheckInUpgrade
{
    public enum EligibilityReasonCode
    {
        PASSENGER_DOES_NOT_HAVE_REQUIRED_IDENTITY_DOCUMENTS = 1,
        MISSING_PASSENGER_WEIGHT_CATEGORY = 2,
        PASSENGER_DOES_NOT_HAVE_RESIDENCE_ADDRESS_DATA = 3,
        PASSENGER_DOES_NOT_HAVE_DESTINATION_ADDRESS_DATA = 4,
        PASSENGER_DOES_NOT_HAVE_REQUIRED_EMERGENCY_CONTACT = 5,
        PASSENGER_DOES_NOT_HAVE_VISA = 6,
        PASSENGER_DOES_NOT_HAVE_RESIDENCE_COUNTRY = 7
    }
}
