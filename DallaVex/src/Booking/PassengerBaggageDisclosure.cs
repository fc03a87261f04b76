/*
 * Describes baggage for one passenger type on one origin–destination pair, combining checked and
 * carry-on details with display flags. HasCheckedInBaggage, HasCarryOnBaggage, HasAdditionalInfo
 * and IsTabbedPage are stored values and are not computed from the baggage objects.
 */
using DallaVex.Booking;
using Newtonsoft.Json;

namespace DallaVex.Booking
{
    public class PassengerBaggageDisclosure
    {
        public CheckedInBaggage CheckedInBaggage { get; set; }
        public CarryOnBaggage CarryOnBaggage { get; set; }
        public string PassengerType { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string PassengerTypeLong { get; set; }
        public bool IsTabbedPage { get; set; }
        public bool HasCheckedInBaggage { get; set; }
        public bool HasCarryOnBaggage { get; set; }
        public bool HasAdditionalInfo { get; set; }

    }
}
