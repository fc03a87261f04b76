using System.Collections.Generic;

namespace DallaVex.Shared
{
    /// <summary>
    /// Passenger details page payload for the DMP; the dates and flight numbers hold one entry a
    /// segment. Names are spelled as the callers and the DMP keys spell them.
    /// </summary>
    public class PassengerDetailDMPModel
    {
        public string Titile { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string DateOfBirth { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
        public string MealRequset { get; set; }
        public string SpecialRequset { get; set; }
        public string FrequentFliyerProgram { get; set; }
        public string FrequsentFliyerNumber { get; set; }
        public bool ConsentCheckBox { get; set; }
        public List<string> DepartureDate { get; set; }
        public List<string> ReturnDate { get; set; }
        public List<string> FlightNumber { get; set; }
    }

    /// <summary>
    /// Loyalty enrolment payload for the DMP.
    /// </summary>
    public class JoinSelroRiaDMPModel
    {
        public string Titile { get; set; }
        public string FristName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public string DateOfBirth { get; set; }
        public string Nationality { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public string POBox { get; set; }
        public string FrequsentFliyerNumber { get; set; }
    }

    /// <summary>
    /// Passenger details event for analytics; it carries no fields.
    /// </summary>
    public class PassengerDetailsAnalticsModel
    {
    }
}
