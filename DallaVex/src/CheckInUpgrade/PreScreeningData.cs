/*
 * Holds the security pre-screening details for a traveler: a TransportationSecurity record with
 * redress and known-traveler numbers wraps a PreScreeningData block of name, birth date and
 * gender.
 */
namespace DallaVex.CheckInUpgrade
{
    public class TransportationSecurity
    {
        public TransportationSecurity()
        {
            PreScreeningData = new PreScreeningData();
        }
        public PreScreeningData PreScreeningData { get; set; }
        public string RedressNumber { get; set; }
        public string KnownTravelerNumber { get; set; }
    }

    public class PreScreeningData
    {
        public PreScreeningData()
        {
            PersonName = new PersonName();
        }

        public PersonName PersonName { get; set; }
        /// <summary>
        /// Kept as a string, so no date format is enforced.
        /// </summary>
        public string DateOfBirth { get; set; }
        public string Gender { get; set; }
    }
}
