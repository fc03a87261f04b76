/*
 * Bundles a Xamarin.Forms Button with a Guid, Name, TabIndicatorLabelName and Date; no change
 * notification.
 */
using System;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class CustomButton
    {
        public Button ButtonRef { get; set; }
        public Guid ButtonId { get; set; }
        public string Name { get; set; }
        public string TabIndicatorLabelName { get; set; }
        public DateTime Date { get; set; }
    }
}
