/*
 * Groups the price breakdown rows of a booking under one PNR. An ObservableCollection raises
 * change notifications when rows are added or removed.
 */
using System.Collections.ObjectModel;

namespace DallaVex.Booking;

public class BookingPriceList
{
    public string PNR { get; set; }
    public ObservableCollection<BookingBreakDownPNR> bookingBreakDownPNRs { get; set; }
}

/// <summary>
/// One row of a price breakdown: a label and value pair, flags marking header, total or line-break
/// rows, and passenger counts by type.
/// </summary>
public class BookingBreakDownPNR
{
    public int NumberofAdult { get; set; }
    public int NumberofInfant { get; set; }
    public int NumberofChild { get; set; }
    public string EnKey { get; set; }
    public string PNR { get; set; }
    public string Label { get; set; }
    public string Value { get; set; }
    public bool IsLineBreak { get; set; }
    public bool IsHeader { get; set; }
    public bool IsTotal { get; set; }
}
