/*
 * Builds a CustomEventRequest describing the selected trip from the booking globals. For a trip
 * that is not multi-city, it reads the first segment of the first selected flight; otherwise it
 * reads the first multi-city segment. It copies airports, dates, passenger counts and trip type as
 * text. When neither source is present it returns an empty request, and any exception is logged
 * and also turns into an empty request, so callers always receive an object.
 */
using DallaVex.Shared;
using System;
using System.Linq;

namespace DallaVex.Booking
{
    public class PrepareCustomEventRequest
    {
        /// <summary>
        /// Every step into SelectedFullFlightDetails uses null-conditional access, so a missing
        /// link anywhere yields null rather than an exception.
        /// </summary>
        public CustomEventRequest CustomEvent()
        {
            try
            {
                var customEvent = new CustomEventRequest();
                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails != null)
                {
                    var Segment = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.FirstOrDefault()?.itineraryPart?.segments?.FirstOrDefault();
                    if (Segment != null)
                    {
                        // A multi-city trip skips this branch even when a segment exists and falls
                        // through to the multi-city lookup below. So does any trip with no first
                        // segment.
                        if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.TripType != TripType.MultiCity)
                        {
                            var segment = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.FirstOrDefault()?.itineraryPart?.segments?.FirstOrDefault();
                            
                            if (segment != null)
                            {
                                // Dates print in Resources.Culture as an abbreviated weekday, a
                                // two-digit day, an abbreviated month and a four-digit year. A
                                // missing value or DateTime.MinValue falls back to the current UTC
                                // date, so the date is never empty. Counts and trip type become
                                // their ToString text.
                                var _CustomEventRequest = new CustomEventRequest
                                {
                                    DepartureAirportName = segment?.originAirportName != null ? segment?.originAirportName : null,
                                    DepartureAirportCode = segment?.origin != null ? segment?.origin : null,

                                    DepartureDate = segment?.departure == null || segment?.departure == DateTime.MinValue ? DateTime.UtcNow.ToString("ddd, dd MMM yyyy", Resources.Culture) :
                                       segment?.departure.ToString("ddd, dd MMM yyyy", Resources.Culture),

                                    ArrivalAirportCode = segment?.destination != null ? segment?.destination : null,
                                    ArrivalAirportName = segment?.destinationAirportName != null ? segment?.destinationAirportName : null,
                                    ArrivalDate = segment?.arrival == null || segment?.arrival == DateTime.MinValue ? DateTime.UtcNow.ToString("ddd, dd MMM yyyy", Resources.Culture) :
                                       segment?.arrival.ToString("ddd, dd MMM yyyy", Resources.Culture),
                                    AdultNumber = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.NumberOfAdult.ToString(),
                                    ChildNumber = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.NumberOfChildren.ToString(),
                                    InfantNumber = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.NumberOfInfant.ToString(),
                                    TripType = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.TripType.ToString()
                                };

                                customEvent = _CustomEventRequest;
                            }

                            // Returns here for every trip that is not multi-city and has a first
                            // segment.
                            return customEvent;
                        }
                    }
                }
                // Entered for multi-city trips, and for other trips without a first segment. A
                // null or empty list skips to the empty result.
                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments != null && BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments?.Count > 0)
                {
                    var MultiCitySegments = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments?.FirstOrDefault();
                    if (MultiCitySegments != null)
                    {
                        MultiCitySegment segment = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments?.FirstOrDefault();
                        if (segment != null)
                        {
                            // This branch sets no ArrivalDate, only the departure date.
                            var _CustomEventRequest = new CustomEventRequest
                            {
                                DepartureAirportName = segment?.DepartureAirport?.AirportName != null ? segment?.DepartureAirport?.AirportName : null,
                                DepartureAirportCode = segment?.DepartureAirport?.AirportCode != null ? segment?.DepartureAirport?.AirportCode : null,

                                DepartureDate = segment?.DepartureDate == null || segment?.DepartureDate == DateTime.MinValue ? DateTime.UtcNow.ToString("ddd, dd MMM yyyy", Resources.Culture) :
                               segment?.DepartureDate.ToString("ddd, dd MMM yyyy", Resources.Culture),

                                ArrivalAirportCode = segment?.ArrivalAirport?.AirportCode != null ? segment?.ArrivalAirport?.AirportCode : null,
                                ArrivalAirportName = segment?.ArrivalAirport?.AirportName != null ? segment?.ArrivalAirport?.AirportName : null,

                                AdultNumber = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.NumberOfAdult.ToString(),
                                ChildNumber = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.NumberOfChildren.ToString(),
                                InfantNumber = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.NumberOfInfant.ToString(),
                                TripType = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.TripType.ToString()
                            };

                            customEvent = _CustomEventRequest;
                        }

                        return customEvent;
                    }

                    

                }
                // Reached when there is no flight detail and no segment of either kind.
                return new CustomEventRequest();
            }
            catch (Exception ex)
            {
                // The log tag joins the type's full name and short name, for example
                // DallaVex.Booking.PrepareCustomEventRequest.PrepareCustomEventRequest.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                return new CustomEventRequest();
            }


        }

    }
}
