using System;
using System.Collections.Generic;
using DallaVex.Shared;
using Microsoft.AppCenter.Analytics;

namespace DallaVex.Booking
{
    /// <summary>
    /// Records a booking custom event: kept on the device (SaveCustomEventNotification) so it can be
    /// offered again, and sent to analytics under its event name.
    /// </summary>
    public class CustomEventTracking
    {
        public async void CustomEventTraking(CustomEventRequest customEventRequest, string eventName, UrbanshipCustomEventName customEventName)
        {
            try
            {
                if (customEventRequest == null)
                    return;

                await new SaveCustomEventNotification().SaveCustomEventAsync(customEventRequest);

                Analytics.TrackEvent(customEventName.ToString(), new Dictionary<string, string>
                {
                    { "Name", eventName },
                    { "Origin", customEventRequest.DepartureAirportCode },
                    { "Destination", customEventRequest.ArrivalAirportCode },
                    { "DepartureDate", customEventRequest.DepartureDate },
                    { "ArrivalDate", customEventRequest.ArrivalDate }
                });
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
