/*
 * Bundles a Xamarin.Forms BoxView with a Guid, Name and FlightDateButtonName; no change
 * notification.
 */
using System;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class CustomBoxView
    {
        public BoxView BoxViewRef { get; set; }
        public Guid BoxViewId { get; set; }
        public string Name { get; set; }
        public string FlightDateButtonName { get; set; }
    }
}
