/*
 * Holds the seat-map data for a seat screen reached without a booking: the raw SeatMapResponse,
 * the list of flight segments, and two single segments the view can bind. Each segment setter
 * stores the value, raises a change notice, then validates it.
 */
using DallaVex.Shared;
using Newtonsoft.Json;
using Polly;
using System.Collections.Generic;

namespace DallaVex
{
    public class SeatWithoutBookingSegementListViewModel : BaseViewModel
    {
        private List<segementList> seatMapSegement;
        private segementList seatMapSegementItem;
        private segementList itemSeatMapSegement;
        public SeatMapResponse SeatMapResponse { get; set; }
        /// <summary>
        /// A change notice is raised before validation, so bound views refresh even when the new
        /// list fails validation.
        /// </summary>
        public List<segementList> SeatMapSegement
        {
            get
            {
                return seatMapSegement;
            }
            set
            {
                seatMapSegement = value;
                SetPropertyChanged(nameof(SeatMapSegement));
                ValidateProperty(value, nameof(SeatMapSegement));
            }
        }

        public segementList SeatMapSegementItem
        {
            get
            {
                return seatMapSegementItem;
            }
            set
            {
                seatMapSegementItem = value;
                SetPropertyChanged(nameof(SeatMapSegementItem));
                ValidateProperty(value, nameof(SeatMapSegementItem));
            }
        }
        public segementList ItemSeatMapSegement
        {
            get
            {
                return itemSeatMapSegement;
            }
            set
            {
                itemSeatMapSegement = value;
                SetPropertyChanged(nameof(ItemSeatMapSegement));
                ValidateProperty(value, nameof(ItemSeatMapSegement));
            }
        }
    }

    /// <summary>
    /// Describes one flight leg for display: departure and arrival airport codes and names, a
    /// rotation for its icon, and the seat map for that leg.
    /// </summary>
    public class segementList
    {
        public string DepartureAirportCode { get; set; }
        public string DepartureAirportName { get; set; }
        public string ArrivalAirportCode { get; set; }
        public string ArrivalAirportName { get; set; }
        public int IconRotation { get; set; }
        public Shared.SegmentSeatMap segmentSeatMap { get; set; }
    }
}
