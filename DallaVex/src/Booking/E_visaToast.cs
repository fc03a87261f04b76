/*
 * Chooses whether to show the e-visa toast text and returns it, or an empty string when no rule
 * matches. For one-way and round trips, it reads the selected flight from the shared booking
 * globals and checks the arrival airport code ADD. For multi-city trips, it walks the segments
 * passed in. In both cases the message is chosen only when an arrival at ADD is not a purely
 * domestic trip.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DallaVex.Booking
{
    public class E_visaToast
    {
        /// <summary>
        /// triptype must not be null, because Equals is called on it; multiCitySegments is used
        /// only for multi-city trips.
        /// </summary>
        public static string EVisaToastNotification(string triptype,List<MultiCitySegment> multiCitySegments=null)
        {
            string EvisaMsg = "";
            if (triptype.Equals(TripTypes.OneWay.ToString(), StringComparison.OrdinalIgnoreCase) || triptype.Equals(TripTypes.RoundTrip.ToString(), StringComparison.OrdinalIgnoreCase))
            {               
                // Any missing link in the selected-flight chain leaves the result as an empty
                // string.
                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.ArrivalAirport != null)
                {
                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.ArrivalAirport?.AirportCode != null)
                    {
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport.AirportCode.Equals("ADD", StringComparison.OrdinalIgnoreCase))
                        {
                            // The message is suppressed only when both airports are domestic; a
                            // missing departure airport counts as non-domestic and yields the
                            // message.
                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport.IsDomestic
                                && BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.DepartureAirport != null
                                && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport.IsDomestic)
                            {
                                EvisaMsg = "";
                            }
                            else
                            {
                                EvisaMsg = DallaVex.Shared.Resources.EVisaToastNotification;
                            }
                        }
                    }                    
                }
                
            }
            else if (triptype.Equals(DallaVex.Shared.TripType.MultiCity.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                // Remembers the latest non-final segment that arrives at ADD from a non-domestic
                // airport, together with a flag saying one was found.
                MultiCitySegment multiCitySegment = null;
                bool IscheckBeforeLastIndex = false;
                if (multiCitySegments != null && multiCitySegments.Count > 0)
                {                                     
                    foreach (MultiCitySegment item in multiCitySegments)
                    {
                        if(item.ArrivalAirport.AirportCode.Equals("ADD", StringComparison.OrdinalIgnoreCase)&&!item.DepartureAirport.IsDomestic)
                        {

                            // An international arrival at ADD on the final segment shows the
                            // message at once.
                            if (item == multiCitySegments.LastOrDefault())//check if item is last segment
                            {
                                EvisaMsg = DallaVex.Shared.Resources.EVisaToastNotification;break;
                            }
                            else//if not find next domestic segment and check time difference
                            {      multiCitySegment = item;  IscheckBeforeLastIndex = true; }
                        }

                        // This also runs on the matching segment itself, where the gap is 0 hours.
                        // Later segments are compared against the remembered one. For example,
                        // arriving on a leg departing day 1 at 10:00, then a leg departing day 2
                        // at 12:00, gives 26 hours, which is at least 24, so the message is shown.
                        if(multiCitySegment!=null && IscheckBeforeLastIndex)
                        {
                            if ((item.DepartureDate-multiCitySegment.DepartureDate).TotalHours>= 24.00)
                            {
                                EvisaMsg = DallaVex.Shared.Resources.EVisaToastNotification;break;
                            }
                        }                      
                    }                                       
                }
            }
            return EvisaMsg;
        }      
    }
}
