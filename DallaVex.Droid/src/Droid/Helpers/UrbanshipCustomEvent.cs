/*
 * Sends analytics to the UrbanAirship SDK in three ways: a named custom event built from a
 * CustomEventRequest, an associated identifier taken from that request, and a tracked screen name.
 * The custom event gets a fixed value, and each request field is added as a property only when it
 * is set. The event is built, tracked and then printed to the console. Every method catches any
 * exception and logs it through Utility.ErrorLog with the class's full name, so callers never see
 * a failure.
 */
using System;
using Android.Util;
using UrbanAirship;
using UrbanAirship.Analytics;
using DallaVex.Shared;

namespace DallaVex.Droid.Helpers
{
    public class UrbanshipCustomEvent : IUrbanshipCustomEvent
    {
        public void RecordingCustomEvents(string eventName, CustomEventRequest customEventProperty)
        {
            try
            {
                CustomEvent.Builder event_builder = CustomEvent.NewBuilder(eventName);
                // Every event gets this same fixed value, and nothing in the request changes it.
                event_builder?.SetEventValue(1234);

                // With a null request the event is still built and tracked, carrying only its name
                // and value.
                if (customEventProperty != null)
                {
                    // Text fields are skipped only when null, so an empty string is still sent as
                    // a property.
                    if (customEventProperty?.DepartureAirportName != null)
                    {
                        event_builder?.AddProperty("departureAirportName", customEventProperty?.DepartureAirportName);
                    }
                    if (customEventProperty?.DepartureAirportCode != null)
                    {
                        event_builder?.AddProperty("departureAirportCode", customEventProperty?.DepartureAirportCode);
                    }
                    if (customEventProperty?.ArrivalAirportName != null)
                    {
                        event_builder?.AddProperty("arrivalAirportName", customEventProperty?.ArrivalAirportName);
                    }
                    if (customEventProperty?.ArrivalAirportCode != null)
                    {
                        event_builder?.AddProperty("arrivalAirportCode", customEventProperty?.ArrivalAirportCode);
                    }
                    if (customEventProperty?.DepartureDate != null)
                    {
                        event_builder?.AddProperty("departureDate", customEventProperty?.DepartureDate);
                    }
                    if (customEventProperty?.ArrivalDate != null)
                    {
                        event_builder?.AddProperty("arrivalDate", customEventProperty?.ArrivalDate);
                    }
                    if (customEventProperty?.FlightNumber != null)
                    {
                        event_builder?.AddProperty("flightNumber", customEventProperty?.FlightNumber);
                    }
                    // The two totals are sent only when above zero, so zero or negative counts are
                    // left off the event.
                    if (customEventProperty?.SelroriaEarned > 0)
                    {
                        event_builder?.AddProperty("selroriaEarned", customEventProperty.SelroriaEarned);
                    }
                    if (customEventProperty?.TotalSelroria > 0)
                    {
                        event_builder?.AddProperty("totalSelroria", customEventProperty.TotalSelroria);
                    }
                    if (customEventProperty?.SeatClass != null)
                    {
                        event_builder?.AddProperty("seatClass", customEventProperty?.SeatClass);
                    }
                    // Unlike the totals above, the passenger counts are checked only against null,
                    // so a count of zero is still sent.
                    if (customEventProperty?.AdultNumber != null)
                    {
                        event_builder?.AddProperty("adultNumber", customEventProperty.AdultNumber);
                    }
                    if (customEventProperty?.ChildNumber != null)
                    {
                        event_builder?.AddProperty("childNumber", customEventProperty.ChildNumber);
                    }
                    if (customEventProperty?.InfantNumber != null)
                    {
                        event_builder?.AddProperty("infantNumber", customEventProperty.InfantNumber);
                    }
                    if (customEventProperty?.BookingClass != null)
                    {
                        event_builder?.AddProperty("bookingClass", customEventProperty?.BookingClass);
                    }
                    if (customEventProperty?.BookingId != null)
                    {
                        event_builder?.AddProperty("bookingId", customEventProperty?.BookingId);
                    }
                    if (customEventProperty?.TripType != null)
                    {
                        event_builder?.AddProperty("tripType", customEventProperty?.TripType);
                    }

                }

                CustomEvent event_ = event_builder?.Build();

                // Track sends the event; the property dump below runs only after tracking.
                event_?.Track();


                event_.Properties.ForEach(x => Console.WriteLine("Key: " + x.Key + " Value :" + x.Value));
            }
            catch (Exception ex)
            {
                // Failures are logged, not rethrown, so a broken event is silently dropped from
                // the caller's view.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        public void CustomIdentifiers(CustomEventRequest customEventProperty)
        {
            try
            {
                // Only the departure airport name becomes an identifier, and the other request
                // fields are ignored. A null request passes a null value here.
                var builder =
                   UAirship.Shared()?.Analytics
                       ?.EditAssociatedIdentifiers()
                       ?.AddIdentifier("DepartureAirportName", customEventProperty
                       ?.DepartureAirportName);


                // The identifier edit takes effect only when Apply runs; a null builder skips it.
                builder?.Apply();

                // Automatic advertising-id tracking is switched on each time identifiers are set.
                UAirship.Shared().Analytics.AutoTrackAdvertisingIdEnabled = true;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }

        }

        public void Track_Register(string trackingScreen)
        {
            try
            {
                // A null shared airship or analytics object makes this a no-op rather than an
                // error.
                UAirship.Shared()?.Analytics?.TrackScreen(trackingScreen);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }
}
