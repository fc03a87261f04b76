/*
 * Holds view-side shapes for a seat map. SeatMapRow groups SeatMapSlot entries, SeatMapRowAndCol
 * wraps rows in the response's Row type, and SeatFlightInfo is an observable collection of partial
 * passenger info tagged with an airport and a flight number.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade {
    public class SeatColumns {
        public string Id { get; set; }
        public string Name { get; set; }
    }
    public class SeatMapSlot {
        public string Seat { get; set; }
        public string Character { get; set; }
        public SeatMapStatus Status { get; set; }
        public string ColumnRef { get; set; }
    }

    public class SeatMapRow {
        public string Number { get; set; }
        public string Character { get; set; }
        public bool NotPresent { get; set; }
        public List<SeatMapSlot> Slot { get; set; } = new List<SeatMapSlot>();
    }

    public class SeatMapRowAndCol {
        public List<Row> Row { get; set; } = new List<Row>();
    }
    /// <summary>
    /// Adding or removing items raises collection change events, but AirportName and FlightNumber
    /// are plain properties that notify nothing when set.
    /// </summary>
    public class SeatFlightInfo : ObservableCollection<SeatMapPartialPassengerInfo> {
        public string AirportName { get; set; }
        public string FlightNumber { get; set; }
    }
}
