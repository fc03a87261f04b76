/*
 * Holds one passenger's travel document and visa, both of type PassengerDocumentDocument; the
 * constructor creates both, so neither starts null.
 */
namespace DallaVex.CheckInUpgrade
{


    public class PassengerDocumentsDetial
    {
        public string passengerId { get; set; }
        public PassengerDocumentDocument passengerDocument { get; set; }
        public PassengerDocumentDocument passengerVisa { get; set; }
        public PassengerDocumentsDetial()
        {
            passengerDocument = new PassengerDocumentDocument();
            passengerVisa = new PassengerDocumentDocument();
        }
    }
}
