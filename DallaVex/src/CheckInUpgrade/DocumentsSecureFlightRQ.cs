/*
 * passengerInfo is not created by default and stays null until set.
 */
namespace DallaVex.CheckInUpgrade
{
    public class DocumentsSecureFlightRQ
    {
        public string passengerId { get; set; }
        public TransportationSecurity passengerInfo { get; set; }
    }
}
