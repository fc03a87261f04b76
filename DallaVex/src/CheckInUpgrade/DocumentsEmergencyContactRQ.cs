/*
 * Emergency contact update for one passenger. emergencyContact is created up front, and
 * declineEmergencyContact and applyToAll default to false.
 */
namespace DallaVex.CheckInUpgrade
{
    public class DocumentsEmergencyContactRQ
    {
        public DocumentsEmergencyContactRQ()
        {
            emergencyContact = new EmergencyContact();
        }

        public string passengerId { get; set; }
        public bool declineEmergencyContact { get; set; }
        public bool applyToAll { get; set; }
        public EmergencyContact emergencyContact { get; set; }
    }
}
