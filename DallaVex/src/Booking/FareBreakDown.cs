namespace DallaVex.Booking
{
    /// <summary>
    /// One row of a trip's price breakdown (fare per passenger type, taxes, ancillaries, total) as
    /// the trip summary lists it.
    /// </summary>
    public class FareBreakDown
    {
        public string EnKey { get; set; }
        public string Label { get; set; }
        public string Value { get; set; }
        public bool IsHeader { get; set; }
        public bool IsLineBreak { get; set; }
        public bool IsTotal { get; set; }
    }
}
