/*
 * Defines enums shared across the booking code.
 */
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Starts at 1, so a default RequestType matches no member.
    /// </summary>
    public enum RequestType
    {
        SpecialService = 1,
        Meal = 2,
    }

    public enum TripTypes
    {
        OneWay = 1,
        RoundTrip = 2
    }

    /// <summary>
    /// Active is zero, so an unset Status reads as Active.
    /// </summary>
    public enum Status
    {
        Active = 0,
        InActive = 1,
        Other = 2
    }

    public enum SearchType
    {
        BRANDED = 1,
    }

    public enum SearchTypeResponse
    {
        BRANDED = 1,
    }

    /// <summary>
    /// Adult is zero, so an unset PassengerType reads as Adult.
    /// </summary>
    public enum PassengerType
    {
        Adult = 0,
        Child = 1,
        Infant = 2
    }
    public enum ReservationStatus
    {
        OnHold = 0,
        TicketIssued = 1,
        PayAtAgent = 2,
    }
    /// <summary>
    /// No explicit values, so Redirect is 0 and Instruction is 1.
    /// </summary>
    public enum PaymentFlowType
    {
        Redirect,
        Instruction
    }

    public enum ShowFareIn
    {
        Miles = 1,
        Money = 2
    }

}
