/*
 * Data shapes for check-in and seat selection: segment keys built from origin, destination and
 * departure, the seat-selection response with per-operation outcomes, and the passenger and
 * itinerary models a check-in flow holds. PassengerInfo is the only type with behavior: its
 * SeatNumber setter goes through SetPropertyChanged, and its constructor creates its seat and
 * itinerary lists. A passenger links to seats through SeatList and SeatInfo, which are both lists
 * of SeatRes, and to flights through PassengerItineraryList.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class SelectedSegment
    {
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departure { get; set; }
    }
    /// <summary>
    /// Has the same three keys as SelectedSegment, but departure is a string, so no DateTime
    /// parsing happens in this type and any format rule lies with whoever fills it.
    /// </summary>
    public class CheckInSelectedSegment
    {
        public string origin { get; set; }
        public string destination { get; set; }
        public string departure { get; set; }
    }

    #region Seat Selection Request Responce

    public class SeatSelectResponse : OperationResult
    {
        public List<SeatOperationResult> seatOperationResults { get; set; }
        public string status { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
        /// <summary>
        /// The constructor creates an empty list, so a response built in code can have results
        /// added to seatOperationResults straight away.
        /// </summary>
        public SeatSelectResponse()
        {
            seatOperationResults = new List<SeatOperationResult>();
        }
    }
    public class SeatOperationResult
    {
        public SeatOperation seatOperation { get; set; }
        /// <summary>
        /// Each entry pairs one seatOperation with its own successful flag, so one response can
        /// hold both accepted and rejected seats.
        /// </summary>
        public bool successful { get; set; }
    }
    /// <summary>
    /// Names one seat change: the seat code, the segment it applies to, and passengerIndex, which
    /// is an int like PassengerInfo.PassengerIndex.
    /// </summary>
    public class SelectSeatOperation
    {
        public string seatCode { get; set; }
        public SelectedSeatSegment selectedSegment { get; set; }
        public int passengerIndex { get; set; }
    }
    public class SelectedSeatSegment
    {
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departure { get; set; }
    }

    #endregion

    #region Models

    public class PassengerInfo : BaseViewModel
    {
        /// <summary>
        /// This is the public backing field for SeatNumber, and assigning it directly skips
        /// SetPropertyChanged.
        /// </summary>
        public string seatNumber;
        public int PassengerIndex { get; set; }
        /// <summary>
        /// The setter passes the field by reference along with the literal name "SeatNumber", so
        /// renaming the property also means changing that string.
        /// </summary>
        public string SeatNumber { get { return seatNumber; } set { SetPropertyChanged(ref seatNumber, value, "SeatNumber"); } }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string PassengerType { get; set; }
        public string PassengerID { get; set; }
        public string TicketNumber { get; set; }
        public string PNR { get; set; }
        public string BoardingPassFlag { get; set; }
        public Gender Gender { get; set; }
        public DateTime BirthDate { get; set; }
        public DOC_SACSType DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime ExpiryDate { get; set; }
        public DateTime IssuingDate { get; set; }
        public string IssuingCountry { get; set; }
        public string Nationality { get; set; }
        public bool IsUserSelectSeat { get; set; }
        public bool IsUserSelectForCheckin { get; set; }
        public string LineNumber { get; set; }
        /// <summary>
        /// The constructor creates SeatList but not SeatInfo, so SeatInfo stays null until it is
        /// assigned.
        /// </summary>
        public List<SeatRes> SeatList { get; set; }
        public List<SeatRes> SeatInfo { get; set; }
        public List<PassengerItinerary> PassengerItineraryList { get; set; }

        public PassengerInfo()
        {
            this.SeatList = new List<SeatRes>();
            this.PassengerItineraryList = new List<PassengerItinerary>();
        }
    }
    public class PassengerItinerary
    {
        public string SegmentID { get; set; }
        public string Priority { get; set; }
        public string Airline { get; set; }
        public string Flight { get; set; }

        public string OperatingAirline { get; set; }
        public string OperatingFlight { get; set; }

        public string BookingClass { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        /// <summary>
        /// DepartureDate is a DateTime, while EstimatedDepartureTime below it is a string, so each
        /// is read and compared in a different way.
        /// </summary>
        public DateTime DepartureDate { get; set; }
        public string EstimatedDepartureTime { get; set; }
        public string DepartureGate { get; set; }
        public string AircraftType { get; set; }
        public string Cabin { get; set; }
        public string Seat { get; set; }
        public string BoardingPassFlag { get; set; }
        public string PassengerType { get; set; }
        public string BagCount { get; set; }
        public string CheckInNumber { get; set; }
        public string UpgradeCode { get; set; }
        public string SeniorityDate { get; set; }
        public string ThruIndicator { get; set; }
        public string BookedInventoryIndicator { get; set; }
        public string TierLevel { get; set; }

        /// <summary>
        /// StopCount and lstStopAirports are set separately, nothing here keeps the count equal to
        /// the list length, and lstStopAirports starts null.
        /// </summary>
        public int StopCount { get; set; }
        public List<string> lstStopAirports { get; set; }
    }

    #endregion
}
