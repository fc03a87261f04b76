/*
 * Defines the data shapes exchanged for airport services and baggage allowances, plus one
 * process-wide holder for the current airport-service selection and schedule. The holder's single
 * instance is created lazily on the first read of GetGlobalVariables, and its constructor fills
 * both properties with empty objects. A selection request nests passengers, and each passenger
 * nests chosen service entries. Those request lists start empty so callers can add to them at
 * once. The response types derive from OperationResult, and their lists have no initializer, so
 * they stay null unless assigned.
 */
using System;
using System.Collections.Generic;  
using DallaVex.Shared;
namespace DallaVex.Booking
{
    public class AirportServicesGlobalVariables
    {
        /// <summary>
        /// Every read returns the same instance held by the Lazy below; the public constructor can
        /// still make separate, unshared instances.
        /// </summary>
        public static AirportServicesGlobalVariables GetGlobalVariables => globalVariables.Value;
        public SelectAirportServiceRequest SelectAirportServiceReq { get; set; }
        public GetScheduleResponse GetAirportServicesScheduleRes { get; set; }
        /// <summary>
        /// The default Lazy mode is thread-safe, so the factory runs once even if several threads
        /// read GetGlobalVariables for the first time together.
        /// </summary>
        private static readonly Lazy<AirportServicesGlobalVariables>
        globalVariables = new Lazy<AirportServicesGlobalVariables>(() =>
        {
            return new AirportServicesGlobalVariables();
        });
        /// <summary>
        /// Filling both properties here lets the first caller set fields on them without null
        /// checks, but the lists inside the schedule response are still null.
        /// </summary>
        public AirportServicesGlobalVariables()
        {
            SelectAirportServiceReq = new SelectAirportServiceRequest();
            GetAirportServicesScheduleRes = new GetScheduleResponse();
        }
    }
    public class AirportServicesReq
    {
        public string PNR { get; set; }
    } 
    public class SelectAirportServiceRequest  
    {  
        public string Email { get; set; }  
        /// <summary>
        /// Starts as an empty list, so passengers can be added without creating the list first.
        /// </summary>
        public List<SelectedServiceByPax> SelectedServiceByPax { get; set; } = new List<SelectedServiceByPax>();
       
    }

    public class SelectedServiceByPax
    {
        public string PNR { get; set; }
        public string PAXNAME { get; set; }
        public string DIVICEID { get; set; }
        public string PLATFORM { get; set; }
        /// <summary>
        /// Starts empty for the same reason: a passenger's services can be appended directly.
        /// </summary>
        public List<SERVICETYPE> SERVICETYPE { get; set; } = new List<SERVICETYPE>();
    }

    public class SERVICETYPE
    {
        public string servicetype { get; set; }
        public string LAUNGE { get; set; }
        public string HOURS { get; set; }
        public string FLIGHTNUMBER { get; set; }
    }

    /// <summary>
    /// AllSerivces, PrevSelections and ErrorList have no initializer, so consumers must handle null
    /// when the payload omits them.
    /// </summary>
    public class GetScheduleResponse : DallaVex.Shared.OperationResult
    {
        public string PNR { get; set; }
        public List<AllSerivce> AllSerivces { get; set; }
        public List<PrevSelection> PrevSelections { get; set; }
        public string PaxName { get; set; }
        public string Email { get; set; }
        public string Message { get; set; }
        public List<string> ErrorList { get; set; }
    }

    public class ServiceSelectResponse : DallaVex.Shared.OperationResult
    {
        public List<MyArray> MyArray { get; set; }
    }  
    public class MyArray  
    {  
        public string PaxName { get; set; }  
        public string Message { get; set; }  
        /// <summary>
        /// Typed as object, so whatever shape the payload carries is kept as is and must be cast by
        /// the reader.
        /// </summary>
        public object ErrorList { get; set; }  
    }  
    public class Servicelist  
    {  
        public int recId { get; set; }
        public string service { get; set; }  
        public string imageUrl { get; set; }  
        public string tittle { get; set; }  
        public string description { get; set; }  
        public List<string> hoursList { get; set; }  
    }  

    /// <summary>
    /// One flight leg with the services offered on it; each Servicelist entry carries its own
    /// hoursList of choices.
    /// </summary>
    public class AllSerivce  
    {  
        public DateTime DepartureDate { get; set; }  
        public string FlightNumber { get; set; }  
        public string ORG { get; set; }  
        public string DST { get; set; }  
        public List<Servicelist> servicelist { get; set; }  
        public string LoungeNAme { get; set; }  
        public bool isC9 { get; set; }  
        public bool isFreq { get; set; }  
        public List<string> PaxList { get; set; }  
    }  
    public class PrevSelection  
    {  
        public string PNR { get; set; }  
        public string TktNum { get; set; }  
        public string FltNum { get; set; }  
        public string ORG { get; set; }  
        public string DST { get; set; }  
        public string Class_of_Service { get; set; }  
        public string PAX_Name { get; set; }  
        public string LoungeName { get; set; }  
        public string Service_Type { get; set; }  
        public DateTime Departure_Date_time { get; set; }  
        public string Hour_Range { get; set; }  
        public string Device_ID { get; set; }  
        /// <summary>
        /// A plain integer; no meaning for its values is defined in these types.
        /// </summary>
        public int Status { get; set; }  
        public string frequentFlyerNumber { get; set; }  
        public string tierStatus { get; set; }  
        public string Email { get; set; }  
        public DateTime CreateDate { get; set; }  
        public DateTime UpdateDate { get; set; }  
        public string CreatedBy { get; set; }  
        public string UpdatedBy { get; set; }  
    }  
    
    /// <summary>
    /// Segments appear both at this level and inside each PassengerAllowance, so the two lists can
    /// be read separately.
    /// </summary>
    public class BaggageAllowanceResponse : DallaVex.Shared.OperationResult
    {       
        public List<SegmentDisclosure> SegmentDisclosure { get; set; }
        public List<Segment> Segments { get; set; }
        public List<PassengerAllowance> PassengerAllowance { get; set; }
        public DallaVex.Shared.CookieSabreDataRequest CookieSabreDataRequest { get; set; }
    }  
    public class PassengerAllowance
    {
        public List<Segment> Segments { get; set; }
        public List<PassengerBaggageInfo> PassengerBaggageInfo { get; set; }
    }

    public class PassengerBaggageInfo
    {
        public CheckedInBaggage CheckedInBaggage { get; set; }
        public long PassengerIndex { get; set; }
    }
    public class CheckedInBaggage
    {
        public FreeBaggageAllowance FreeBaggageAllowance { get; set; }
        public List<object> ExcessBaggage { get; set; }
        public List<BaggageAllowanceDefinition> BaggageAllowanceDefinition { get; set; }
    }

    public class BaggageAllowanceDefinition
    {
        public long TotalUnits { get; set; }
        public List<object> BaggageRestrictions { get; set; }
        public string BaggageAllowanceType { get; set; }
    }
    public class FreeBaggageAllowance
    {
        /// <summary>
        /// Held as strings here, unlike the long TotalUnits in BaggageAllowanceDefinition, so these
        /// need parsing before any arithmetic.
        /// </summary>
        public string TotalUnits { get; set; }
        public string TotalWeight { get; set; }
        /// <summary>
        /// Starts empty, so the restrictions can be iterated without a null check when none are
        /// set.
        /// </summary>
        public List<BaggageRestriction> BaggageRestrictions { get; set; } = new List<BaggageRestriction>();
    }
    public class BaggageRestriction
    {
        public object Type { get; set; }
        public string DimensionDescription { get; set; }
        public string WeightDescription { get; set; }
        public long AllowedUnits { get; set; }
    }

    public class SegmentDisclosure
    {
        public List<PassengerBaggageDisclosure> PassengerBaggageDisclosure { get; set; }
        public EmbargoInformation EmbargoInformation { get; set; }
        public Segment Segment { get; set; }
    }

    /// <summary>
    /// Declares no members, so it carries no data of its own.
    /// </summary>
    public class EmbargoInformation { }
}
