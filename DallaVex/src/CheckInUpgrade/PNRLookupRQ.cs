/*
 * Lookup keys for a booking search (pnr, flight, airport, name, frequent flyer, coupon record)
 * plus the check-in type. EnablePlusGrade defaults to true, so a request opts in unless the caller
 * clears it.
 */
namespace DallaVex.CheckInUpgrade
{
    public class PNRLookupRQ
    {
        public string pnr { get; set; }
        public string flightnum { get; set; }
        public string airport { get; set; }
        public string lastname { get; set; }
        public string frequentFlyerNumber { get; set; }
        public string frequentFlyerAirline { get; set; }
        public string virtualCouponRecordNumber { get; set; }
        public CheckInType CheckInType { get; set; }
        public bool EnablePlusGrade { get; set; } = true;
    }
}
