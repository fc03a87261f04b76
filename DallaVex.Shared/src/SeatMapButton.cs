/*
 * Holds the data for one seat on a seat map: the Image that shows it, an id, its selection and
 * occupancy state, the seat number and characteristics, and its price and discount values in both
 * numeric and string form, on top of BasePrice.
 */
using System;
using System.Collections.Generic;


using Xamarin.Forms;
using Xamarin.Essentials;

namespace DallaVex.Shared
{
    public class SeatMapButton:BasePrice
    {
        public Image ButtonRef { get; set; }

        public Guid ButtonId { get; set; }

        public string Name { get; set; }

        public bool IsSelected { get; set; }

        public bool IsOccupid { get; set; }

        public DateTime Date { get; set; }

        public string SeatNumber { get; set; }

        public bool FreeOfCharge { get; set; }

        public double discountAmount { get; set; }
        public string Price { get; set; }

        public string DiscountPrice { get; set; }
        public double originalPrice { get; set; }
        public string OriginalPrice { get; set; }
        public List<string> SlotCharacteristics { get; set; }
    }
    
}
