using System;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Process-wide details of the flight chosen for a held booking, read by the seat map; Lazy
    /// creates the single instance on first access.
    /// </summary>
    public sealed class FlightInformationGlobalVariables
    {
        private static readonly Lazy<FlightInformationGlobalVariables> globalVariables = new Lazy<FlightInformationGlobalVariables>(() =>
        {
            return new FlightInformationGlobalVariables();
        });

        public static FlightInformationGlobalVariables GetGlobalVariablesInstance
        {
            get
            {
                return globalVariables.Value;
            }
        }

        public SelectedFlightInformation SelectedFlightInformation { get; set; }

        public FlightInformationGlobalVariables()
        {
            // Starts with empty details so callers never write through null.
            SelectedFlightInformation = new SelectedFlightInformation();
        }
    }

    public class SelectedFlightInformation
    {
        public Airport DepartureAirport { get; set; }
        public Airport ArrivalAirport { get; set; }
        public string ArrivalDateTime { get; set; }
        public string CashTotalCost { get; set; }
        public GetPNRBNPLResponse InitializeSeatAPIResult { get; set; }
    }
}
