namespace DallaVex.Shared.Models
{
    /// <summary>
    /// Range selection picks two dates, such as departure and return.
    /// </summary>
    public enum DateSelectionMode
    {
        SingleSelection,
        RangeSelection,
        // Other names the callers use for the same two modes (same values).
        single = SingleSelection, SingleDate = SingleSelection, SingleDateSelection = SingleSelection, SingleTrip = SingleSelection,
        OneWay = SingleSelection, OneWayTrip = SingleSelection, OnlyDepartDate = SingleSelection, OnlyDepartureDate = SingleSelection, DateOnly = SingleSelection,
        SingleDateRange = RangeSelection, DateWithDateRange = RangeSelection, RoundTrip = RangeSelection, RoundTripTrip = RangeSelection
    }
}
