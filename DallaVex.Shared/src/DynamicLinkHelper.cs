namespace DallaVex.Shared
{
    /// <summary>
    /// Search values carried in a trip link used to prefill a booking.
    /// </summary>
    public class DynamicLinkModel
    {
        public string Origin { get; set; }
        public string LastName { get; set; }
        public string Destination { get; set; }
        public string Promocode { get; set; }
        public CabinClassName BookingClass { get; set; }
        public TripType JourneyType { get; set; } 
        public string DepartDate { get; set; }
        public string ReturnDate { get; set; }
        public PassengersNumber Passenger { get; set; }
        // The booking link's other field names: travel date, campaign id (used as promo code),
        // trip type as text, and number of adults.
        public string TravelDate { get; set; }
        public string Cid { get; set; }
        public string TripType { get; set; }
        public int Persons { get; set; }
    }

    /// <summary>
    /// Each passenger type has a string field and an int field; they are set separately and are not
    /// kept in step.
    /// </summary>
    public class PassengersNumber {
        public string ADT { get; set; }
        public int Adt { get; set; }
        public string CHD { get; set; }
        public int Chd { get; set; }
        public string INF { get; set; }
        public int Inf { get; set; }
    }
}
