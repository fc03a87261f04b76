/*
 * Holds an emergency contact's name, relationship, phone number and country, with a flag saying
 * whether the contact must be supplied.
 */
namespace DallaVex.CheckInUpgrade
{
    public class EmergencyContactInfoModel
    {
        public string ContactFirstName { get; set; }
        public string ContactLastName { get; set; }
        public string ContactRelationship { get; set; }
        public string ContactPhoneNumber { get; set; }
        public string ContactCountry { get; set; }
        public bool IsEmergencyContactRequired { get; set; }
    }
}
