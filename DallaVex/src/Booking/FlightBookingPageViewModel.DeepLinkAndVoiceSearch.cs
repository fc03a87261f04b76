/*
 * Fills the flight-booking form from two outside sources: a dynamic link model and a voice
 * recognition result. Both paths load the full airport list from the airport service while a HUD
 * is shown. They match origin and destination against that list, then write passenger counts,
 * dates and display texts into the view model's bound properties. The dynamic-link path matches
 * airports by exact code and copies counts as given. The voice path matches by English-name
 * substring, clamps passenger counts, normalises dates, picks the cabin class through commands
 * and, once both airports resolve, queues a flight search on the main thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using DallaVex.Shared.Models;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class FlightBookingPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Applies a dynamic link to the form. If the airport call returns no list, the airport
        /// properties stay untouched, but the promo code, passengers and dates are still applied.
        /// </summary>
        private async Task PopulateDynamicLinkDataAsync(DynamicLinkModel dynamicLinkModel)
        {
            try
            {
                // The using block disposes the HUD when the block ends, whether by normal
                // completion or by an exception that the outer catch then logs.
                using (var HUD = new HUD())
                {
                    var airportsResponse = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                    if (airportsResponse?.AirportList != null)
                    {
                        // The match is an exact, case-sensitive code comparison, and
                        // FirstOrDefault yields null when no airport in the list has that code.
                        var origin = airportsResponse.AirportList.Where(x => x.AirportCode == dynamicLinkModel?.Origin).FirstOrDefault();

                        DepartureAirportCodeColor = Color.Black;
                        DepartureAirportNameColor = Color.Black;

                        // A fresh Airport always takes the link's origin code, even without a
                        // match, so the code survives while the name fields stay empty.
                        DepartureAirport = new Airport();
                        DepartureAirport.AirportCode = dynamicLinkModel?.Origin;

                        if (origin != null)
                        {
                            DepartureAirport.AirportShortName = origin.AirportShortName;
                            DepartureAirport.AirportName = origin.AirportName;
                            DepartureAirportName = origin.AirportShortName;
                            DepartureAirportFullName = origin.AirportName;
                            DepartureAirport.CountryCode = origin.CountryCode;
                        }

                        // Holds only the link's destination code unless the lookup below finds an
                        // airport.
                        ArrivalAirport = new Airport();
                        ArrivalAirport.AirportCode = dynamicLinkModel?.Destination;

                        var destination = airportsResponse.AirportList.Where(x => x.AirportCode == dynamicLinkModel?.Destination).FirstOrDefault();

                        if (destination != null)
                        {
                            // On a match, the list's own Airport instance replaces the fresh
                            // object, so it carries every field the list entry has.
                            ArrivalAirport = destination;
                            ArrivalAirportName = destination.AirportShortName;
                            ArrivalAirportFullName = destination.AirportName;
                            ArrivalAirport.CountryCode = destination.CountryCode;
                        }
                    }

                    if (dynamicLinkModel?.Promocode != null)
                    {
                        PromoCode = dynamicLinkModel?.Promocode;
                    }

                    if (dynamicLinkModel?.Passenger != null)
                    {
                        // The label is singular for 0 or 1 and plural above 1. For example, Inf 0
                        // gives "0" plus the singular infant resource, and Inf 2 gives "2" plus
                        // the plural one.
                        if (dynamicLinkModel.Passenger.Inf > 1)
                        {
                            NumberOfInfantText = $"{dynamicLinkModel.Passenger.Inf} {Resources.Infants}";
                        }
                        else
                        {
                            NumberOfInfantText = $"{dynamicLinkModel.Passenger.Inf} {Resources.Infant}";
                        }

                        if (dynamicLinkModel.Passenger.Chd > 1)
                        {
                            NumberOfChildText = $"{dynamicLinkModel.Passenger.Chd} {Resources.Children}";
                        }
                        else
                        {
                            NumberOfChildText = $"{dynamicLinkModel.Passenger.Chd} {Resources.Child}";
                        }

                        if (dynamicLinkModel.Passenger.Adt > 1)
                        {
                            NumberOfAdultText = $"{dynamicLinkModel.Passenger.Adt} {Resources.Adults}";
                        }
                        else
                        {
                            NumberOfAdultText = $"{dynamicLinkModel.Passenger.Adt} {Resources.Adult}";
                        }

                        // The raw link counts are stored without clamping. The child count goes to
                        // the numberOfChild field.
                        NumberOfAdultForPassengerSelection = dynamicLinkModel.Passenger.Adt;
                        numberOfChild = dynamicLinkModel.Passenger.Chd;
                        NumberOfInfantForPassengerSelection = dynamicLinkModel.Passenger.Inf;

                        // The summary always lists adults, children, infants in that order, joined
                        // by ", ". For example, Adt 2, Chd 1, Inf 0 gives the plural adult label,
                        // then the singular child label, then the singular infant label.
                        PassengerSelectionText = $"{NumberOfAdultText}, {NumberOfChildText}, {NumberOfInfantText}";
                    }

                    if (dynamicLinkModel?.DepartDate != null)
                    {
                        // DepartDate arrives as text. If DateTime.TryParse cannot read it, all
                        // departure fields keep their earlier values.
                        if (DateTime.TryParse(dynamicLinkModel.DepartDate, out DateTime departDate))
                        {
                            // The long label uses Ethiopian-calendar formatting when that setting
                            // is on. Otherwise it uses the Gregorian pattern "ddd, dd MMM yyyy" in
                            // the resource culture.
                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                DepartureDateLong = etCalenar.FormatDate(departDate, EthiopianCalendarFormat.Long);
                            }
                            else
                            {
                                DepartureDateLong = departDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
                            }

                            DepartureDate = departDate;
                        }

                        // The return date applies only to round trips with a parseable ReturnDate.
                        // It sits inside the DepartDate check, so a link without a departure date
                        // sets no return date either.
                        if (dynamicLinkModel?.JourneyType == TripType.RoundTrip
                            && DateTime.TryParse(dynamicLinkModel.ReturnDate, out DateTime returnDate))
                        {
                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                ReturnDateLong = etCalenar.FormatDate(returnDate, EthiopianCalendarFormat.Long);
                            }
                            else
                            {
                                ReturnDateLong = returnDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
                            }

                            ReturnDate = returnDate;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the awaiting caller carries on, and
                // any properties set before the failure stay set.
                Utility.ErrorLog(ex, $"{GetType()?.FullName}.{GetType()?.Name}");
            }
        }

        /// <summary>
        /// Fills the form from a voice result and, when both airports resolve, starts a flight
        /// search. IsBusy blocks overlapping runs and is cleared on every exit that follows its
        /// assignment.
        /// </summary>
        internal async Task SearchFlightByVoiceAsync(FlightSearchVoiceRecognitionModel flightSearchVoiceRecognitionModel)
        {
            try
            {
                // This is the re-entry guard: a call made while busy returns at once and changes
                // nothing.
                if (IsBusy)
                    return;

                IsBusy = true;

                // When neither origin nor destination was recognised, this whole block is skipped,
                // so passengers, cabin class and dates are not applied either.
                if (flightSearchVoiceRecognitionModel?.Origin != null || flightSearchVoiceRecognitionModel?.Destination != null)
                {
                    using (var HUD = new HUD())
                    {
                        // This flag stays false only when both airports resolve, and it alone
                        // decides whether the search starts automatically.
                        var airportNotFound = false;

                        var airportsResponse = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                        if (airportsResponse?.AirportList != null)
                        {
                            // Picks the first airport whose lowercased English name contains the
                            // lowercased spoken text.
                            var origin = airportsResponse.AirportList.Where(x =>
                                flightSearchVoiceRecognitionModel?.Origin != null &&
                                x.AirportNameEN?.ToLower().Contains(flightSearchVoiceRecognitionModel.Origin.ToLower()) == true).FirstOrDefault();

                            // DepartureAirport becomes an empty object before matching. On a miss,
                            // only that object is reset; the name, code and colour properties keep
                            // their earlier values.
                            DepartureAirport = new Airport();

                            if (origin != null)
                            {
                                DepartureAirport = origin;
                                DepartureAirportName = origin.AirportShortName;
                                DepartureAirportFullName = origin.AirportName;
                                DepartureAirportCode = origin.AirportCode;
                                DepartureAirportCodeColor = Color.Black;
                                DepartureAirportNameColor = Color.Black;
                                DepartureAirportNameEN = origin.AirportNameEN;
                            }
                            else
                            {
                                airportNotFound = true;
                            }

                            ArrivalAirport = new Airport();

                            // The same lowercase substring rule applies to the destination: a
                            // phrase matches the first airport in list order whose English name
                            // contains it.
                            var destination = airportsResponse.AirportList.Where(x =>
                                flightSearchVoiceRecognitionModel?.Destination != null &&
                                x.AirportNameEN?.ToLower().Contains(flightSearchVoiceRecognitionModel.Destination.ToLower()) == true).FirstOrDefault();

                            // A destination that is the same instance as the origin counts as not
                            // found. This happens when both phrases hit the same first airport,
                            // and it leaves ArrivalAirport empty.
                            if (destination != null && destination != origin)
                            {
                                ArrivalAirport = destination;
                                ArrivalAirportName = destination.AirportShortName;
                                ArrivalAirportFullName = destination.AirportName;
                                ArrivalAirportCode = destination.AirportCode;
                                ArrivalAirportCodeColor = Color.Black;
                                ArrivalAirportNameColor = Color.Black;
                                ArrivalAirportNameEN = destination.AirportNameEN;
                            }
                            else
                            {
                                airportNotFound = true;
                            }
                        }

                        if (flightSearchVoiceRecognitionModel?.Passenger != null)
                        {
                            // Infants are kept only when there are fewer than 4 and no more than
                            // the adult count; otherwise the count is min(3, Adt). For example,
                            // Inf 5 with Adt 2 gives 2, Inf 2 with Adt 1 gives 1, and Inf 1 with
                            // Adt 0 gives 0.
                            if (flightSearchVoiceRecognitionModel.Passenger.Inf < 4 && flightSearchVoiceRecognitionModel.Passenger.Adt >= flightSearchVoiceRecognitionModel.Passenger.Inf)
                            {
                                NumberOfInfant = flightSearchVoiceRecognitionModel.Passenger.Inf;
                            }
                            else
                            {
                                NumberOfInfant = Math.Min(3, flightSearchVoiceRecognitionModel.Passenger.Adt);
                            }

                            NumberOfInfantText = $"{NumberOfInfant} {(NumberOfInfant > 1 ? Resources.Infants : Resources.Infant)}";

                            // Children are capped so that children plus the spoken adults stays at
                            // or below 9. For example, Adt 7 with Chd 5 gives 2, and Adt 12 gives
                            // max(0, -3), which is 0.
                            if (flightSearchVoiceRecognitionModel.Passenger.Chd + flightSearchVoiceRecognitionModel.Passenger.Adt <= 9)
                            {
                                NumberOfChild = flightSearchVoiceRecognitionModel.Passenger.Chd;
                            }
                            else
                            {
                                NumberOfChild = Math.Max(0, 9 - flightSearchVoiceRecognitionModel.Passenger.Adt);
                            }

                            NumberOfChildText = $"{NumberOfChild} {(NumberOfChild > 1 ? Resources.Children : Resources.Child)}";

                            // Adults are at least 1: a spoken 0 becomes 1. The infant and child
                            // caps above used the raw Adt, so Adt 0 with Inf 2 still ends with 0
                            // infants and 1 adult.
                            if (flightSearchVoiceRecognitionModel.Passenger.Adt > 0)
                            {
                                NumberOfAdult = flightSearchVoiceRecognitionModel.Passenger.Adt;
                            }
                            else
                            {
                                NumberOfAdult = 1;
                            }

                            NumberOfAdultText = $"{NumberOfAdult} {(NumberOfAdult > 1 ? Resources.Adults : Resources.Adult)}";

                            // The selection counts mirror the clamped values, so any later
                            // passenger picker opens with the same numbers shown in the text.
                            NumberOfAdultForPassengerSelection = NumberOfAdult;
                            NumberOfInfantForPassengerSelection = NumberOfInfant;

                            PassengerSelectionText = $"{NumberOfAdultText}, {NumberOfChildText}, {NumberOfInfantText}";
                        }

                        // The cabin class is set by running the existing booking-class commands,
                        // so whatever state those commands maintain is updated the same way as
                        // from the UI. Any value other than Business or Economy selects both.
                        if (flightSearchVoiceRecognitionModel?.BookingClass == CabinClassName.Business)
                        {
                            BusinessBookingClassCommand.Execute(null);
                        }
                        else if (flightSearchVoiceRecognitionModel?.BookingClass == CabinClassName.Economy)
                        {
                            EconomyBookingClassCommand.Execute(null);
                        }
                        else
                        {
                            BothBookingClassCommand.Execute(null);
                        }

                        // A missing departure date defaults to the current moment.
                        if (flightSearchVoiceRecognitionModel?.DepartDate == null || flightSearchVoiceRecognitionModel?.DepartDate == DateTime.MinValue)
                        {
                            flightSearchVoiceRecognitionModel.DepartDate = DateTime.Now;
                        }

                        // A date more than one day in the past is moved forward one year, so a
                        // spoken day and month that has already gone this year lands on next
                        // year's occurrence. Yesterday itself is not moved.
                        if (flightSearchVoiceRecognitionModel.DepartDate < DateTime.Now.AddDays(-1))
                        {
                            flightSearchVoiceRecognitionModel.DepartDate = flightSearchVoiceRecognitionModel.DepartDate.AddYears(1);
                        }

                        // DateTime.MinValue here means no return date was spoken, so the same
                        // one-year rollover applies only to a real return date.
                        if (flightSearchVoiceRecognitionModel.ReturnDate != DateTime.MinValue)
                        {
                            if (flightSearchVoiceRecognitionModel.ReturnDate < DateTime.Now.AddDays(-1))
                            {
                                flightSearchVoiceRecognitionModel.ReturnDate = flightSearchVoiceRecognitionModel.ReturnDate.AddYears(1);
                            }
                        }

                        // After the rollovers, a departure later than the return is swapped with
                        // it, so departure never follows return. For example, a departure five
                        // days ahead and a return two days ahead are exchanged.
                        if (flightSearchVoiceRecognitionModel.ReturnDate != DateTime.MinValue
                            && flightSearchVoiceRecognitionModel.DepartDate > flightSearchVoiceRecognitionModel.ReturnDate)
                        {
                            var temp = flightSearchVoiceRecognitionModel.DepartDate;
                            flightSearchVoiceRecognitionModel.DepartDate = flightSearchVoiceRecognitionModel.ReturnDate;
                            flightSearchVoiceRecognitionModel.ReturnDate = temp;
                        }

                        // The short dd/MM label is always Gregorian in the resource culture, while
                        // the long label below follows the calendar setting.
                        DepartureMonthDay = flightSearchVoiceRecognitionModel?.DepartDate.ToString("dd/MM", Resources.Culture);

                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            DepartureDateLong = etCalenar.FormatDate(flightSearchVoiceRecognitionModel.DepartDate, EthiopianCalendarFormat.Long);
                        }
                        else
                        {
                            DepartureDateLong = flightSearchVoiceRecognitionModel?.DepartDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
                        }

                        DepartureMonthDayColor = Color.Black;
                        DepartureDateLongColor = Color.Black;

                        DepartureDate = flightSearchVoiceRecognitionModel.DepartDate;

                        // Return fields change only for round trips. A round trip without a spoken
                        // return date shows the SelectReturn prompt in the inactive colour and
                        // leaves ReturnDate unchanged.
                        if (flightSearchVoiceRecognitionModel?.JourneyType == TripType.RoundTrip)
                        {
                            if (flightSearchVoiceRecognitionModel.ReturnDate != DateTime.MinValue)
                            {
                                ReturnMonthDay = flightSearchVoiceRecognitionModel?.ReturnDate.ToString("dd/MM", Resources.Culture);

                                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                {
                                    ReturnDateLong = etCalenar.FormatDate(flightSearchVoiceRecognitionModel.ReturnDate, EthiopianCalendarFormat.Long);
                                }
                                else
                                {
                                    ReturnDateLong = flightSearchVoiceRecognitionModel?.ReturnDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
                                }

                                ReturnMonthDayColor = Color.Black;
                                ReturnDateLongColor = Color.Black;

                                ReturnDate = flightSearchVoiceRecognitionModel.ReturnDate;
                            }
                            else
                            {
                                ReturnDateLong = Resources.SelectReturn;
                                ReturnMonthDayColor = inactiveFontColor;
                                ReturnDateLongColor = inactiveFontColor;
                            }
                        }

                        // The trip type is applied by passing the enum member's name to the same
                        // click handler the trip-type buttons use, so the mode switch runs that
                        // handler's logic.
                        TripTypeButton_Clicked(Enum.GetName(typeof(TripType), flightSearchVoiceRecognitionModel?.JourneyType));

                        // The search starts only when both airports matched; otherwise the form
                        // stays filled for the user to complete.
                        if (!airportNotFound)
                        {
                            IsBusy = false;

                            // BeginInvokeOnMainThread queues the search to run later on the UI
                            // thread, after IsBusy has already been cleared, instead of awaiting
                            // it inside this method.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await SearchAvailableFlightAsync();
                            });
                        }
                    }
                }

                // Clears the busy flag on the normal paths, including when no airport text was
                // recognised and when an airport was not found.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType()?.FullName}.{GetType()?.Name}");
                // Also clears the flag after a logged failure, so a later voice search is not
                // blocked by the guard.
                IsBusy = false;
            }
        }
    }
}
