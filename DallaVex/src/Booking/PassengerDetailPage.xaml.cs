/*
 * Partial page code that moves booking data between a flight-selection response, app-wide settings
 * and the page's view model. GetLatestPriceBreakdown copies a successful response into the shared
 * SelectedFullFlightDetails: prices, passenger counts, trip type, airports, dates and a rebuilt
 * selected-flight entry. PopulateFirstPaxInfo fills the view model's passenger list and can
 * prefill a guest's first passenger name from Settings. It then loads the first passenger for
 * editing. InitializeDate builds the month list for either Ethiopian or Gregorian display. Each
 * method catches its own exceptions and logs them instead of rethrowing.
 */
using DallaVex.Shared;
using EthiopianCalendar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Xamanimation;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class PassengerDetailPage : PassengerDetailPageXaml
    {
        /// <summary>
        /// Fills the shared booking state only when the response reports success. Fields are
        /// written in order, so an exception part-way leaves the earlier fields set and the later
        /// ones unchanged.
        /// </summary>
        private void GetLatestPriceBreakdown(SelectFlightResponse SelectedFlightResponse)
        {
            try
            {
                // The HUD object is created before the work and disposed when the block ends,
                // including when an exception leaves it.
                using (new HUD())
                {
                    // Reset before the status check, so even a null or failed response clears this
                    // flag.
                    Settings.Current.DynamicPaymentFromWeb = false;

                    // The status must equal the name of OperationStatus.SUCCESS, ignoring case;
                    // otherwise nothing below runs and the shared details keep their previous
                    // values.
                    if (SelectedFlightResponse != null && String.Equals(SelectedFlightResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase))
                    {
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns = SelectedFlightResponse.productBreakdowns;
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice = SelectedFlightResponse.total;
                        // The web's booking is paid in money, whatever a miles search left in the shared state.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking = false;
                        // Counts passengers by type code: ADT, CHD and INF. Passengers with any
                        // other code are in none of the three counts but remain in
                        // PassengerDetails.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfAdult = SelectedFlightResponse.itineraryInformation.passengers.passengers.Where(pax => pax.passengerInfo.type == "ADT").Count();
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfChildren = SelectedFlightResponse.itineraryInformation.passengers.passengers.Where(pax => pax.passengerInfo.type == "CHD").Count();
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfInfant = SelectedFlightResponse.itineraryInformation.passengers.passengers.Where(pax => pax.passengerInfo.type == "INF").Count();
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails = SelectedFlightResponse.itineraryInformation.passengers.passengers;
                        // True when the response lists at least one used promo code. Only the
                        // first one is stored below.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsPromoCodeApplied = SelectedFlightResponse.itineraryInformation.promoCodesUsed.Count() == 0 ? false : true;
                        // Cabin class comes from the first segment of the first itinerary part and
                        // is parsed ignoring case. A missing value or a name not in
                        // CabinClassResponse makes Enum.Parse throw, which the outer catch logs.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.BookingClass = (CabinClassResponse)Enum.Parse(typeof(CabinClassResponse), SelectedFlightResponse?.itineraryInformation?.itinerary?.itineraryParts?.FirstOrDefault()?.segments?.FirstOrDefault()?.cabinClass, true);
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo = SelectedFlightResponse.itineraryInformation?.passengers?.contact;
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsPromoCodeApplied)
                        {
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PromoCode = SelectedFlightResponse?.itineraryInformation.promoCodesUsed[0];
                        }

                        // OneWay means exactly one part whose first segment does not start and end
                        // at the same airport. Round means exactly two parts, where the first
                        // part's first origin equals the last part's last destination. Everything
                        // else is MultiCity. Example: parts A→B and B→A give Round; A→B and B→C
                        // give MultiCity.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType = (SelectedFlightResponse.itineraryInformation.itinerary.itineraryParts.Count() == 1 && SelectedFlightResponse.itineraryInformation.itinerary.itineraryParts.FirstOrDefault()?.segments?.FirstOrDefault()?.origin != SelectedFlightResponse.itineraryInformation.itinerary.itineraryParts.FirstOrDefault()?.segments?.FirstOrDefault()?.destination) ? TripType.OneWay : ((SelectedFlightResponse.itineraryInformation.itinerary.itineraryParts.Count() == 2 && SelectedFlightResponse.itineraryInformation.itinerary.itineraryParts.FirstOrDefault().segments.FirstOrDefault().origin == SelectedFlightResponse.itineraryInformation.itinerary.itineraryParts.LastOrDefault().segments.LastOrDefault().destination) ? TripType.Round : TripType.MultiCity);
                        // OneWay and Round take both airports from the first segment of the first
                        // part. A connecting one-way A→B→C is therefore stored with arrival B.
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
                        {
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport = new Airport()
                            {
                                AirportCode = SelectedFlightResponse.itineraryInformation.itinerary?.itineraryParts?.FirstOrDefault()?.segments?.FirstOrDefault()?.origin,
                                AirportName = SelectedFlightResponse.itineraryInformation.itinerary?.itineraryParts?.FirstOrDefault()?.segments?.FirstOrDefault()?.originAirportName,
                                CountryCode = SelectedFlightResponse.itineraryInformation.itinerary?.itineraryParts?.FirstOrDefault()?.segments?.FirstOrDefault()?.originCountry

                            };
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport = new Airport()
                            {
                                AirportCode = SelectedFlightResponse.itineraryInformation.itinerary?.itineraryParts?.FirstOrDefault()?.segments?.FirstOrDefault()?.destination,
                                AirportName = SelectedFlightResponse.itineraryInformation.itinerary?.itineraryParts?.FirstOrDefault()?.segments?.FirstOrDefault()?.destinationAirportName,
                                CountryCode = SelectedFlightResponse.itineraryInformation.itinerary?.itineraryParts?.FirstOrDefault()?.segments?.FirstOrDefault()?.destinationCountry
                            };

                        }
                        else
                        {
                            // Multi-city trips get one MultiCitySegment per segment across all
                            // parts, each with its own airports, date, flight number and id.
                            Airport originAirport;
                            Airport destinationAirport;
                            foreach (ItineraryPart itineraryPart in SelectedFlightResponse?.itineraryInformation.itinerary.itineraryParts)
                            {
                                foreach (Segment segment in itineraryPart.segments)
                                {
                                    originAirport = new Airport() { AirportCode = segment?.origin, AirportName = segment?.originAirportName, CountryCode = segment?.originCountry };
                                    destinationAirport = new Airport() { AirportCode = segment?.destination, AirportName = segment?.destinationAirportName, CountryCode = segment?.destinationCountry };
                                    // Entries are appended to the existing MultiCitySegments list,
                                    // which is not cleared here.
                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments.Add(new MultiCitySegment()
                                    {
                                        DepartureAirport = originAirport,
                                        ArrivalAirport = destinationAirport,
                                        DepartureDate = segment.departure,
                                        FlightNumber = segment.flight?.flightNumber.ToString(),
                                        Id = segment.id

                                    });
                                }
                            }
                        }
                        // Departure date is the first segment's departure. If it is missing,
                        // .Value throws and the outer catch handles it.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureDate = (SelectedFlightResponse.itineraryInformation.itinerary?.itineraryParts?.FirstOrDefault()?.segments?.FirstOrDefault()?.departure).Value;
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.Round)
                        {
                            // The return date is the departure of the first segment in the last
                            // part. For a round trip A→B, B→A that is the B→A flight.
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ReturnDate = (SelectedFlightResponse.itineraryInformation?.itinerary?.itineraryParts?.LastOrDefault()?.segments?.FirstOrDefault()?.departure).Value;
                        }
                        // Converts each ItineraryPart into an ItineraryPartResponse field by
                        // field. The segment and advisory collections are reused, not copied
                        // element by element.
                        var itineraryParts = new List<ItineraryPartResponse>();
                        foreach (ItineraryPart itineraryPart in SelectedFlightResponse?.itineraryInformation?.itinerary?.itineraryParts)
                        {
                            itineraryParts.Add(new ItineraryPartResponse()
                            {
                                segments = itineraryPart.segments,
                                advisories = itineraryPart.advisories,
                                bookingClass = itineraryPart.bookingClass,
                                FlightAdvisorys = itineraryPart.FlightAdvisorys,
                                connectionInformations = itineraryPart.connectionInformations,
                                HasFlightAdvisory = itineraryPart.HasFlightAdvisory,
                                id = itineraryPart.id,
                                stops = itineraryPart.stops,
                                totalDuration = itineraryPart.totalDuration,
                                type = itineraryPart.type,
                            });
                        }
                        // One BrandOffer per selected offer, keeping brand, seats, offer
                        // information and basket hash. A null offersSelected makes the foreach
                        // throw into the catch.
                        var brandedOffers = new List<BrandOffer>();
                        foreach (OffersSelected offerSelected in SelectedFlightResponse.itineraryInformation?.offersSelected)
                        {
                            brandedOffers.Add(new BrandOffer()
                            {
                                brandId = offerSelected.brandId,
                                seatsRemaining = offerSelected.seatsRemaining,
                                offerInformation = offerSelected.offerInformation,
                                shoppingBasketHashCode = offerSelected.shoppingBasketHashCode
                            });
                        }

                        var selectedFlightList = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList;
                        // The times and duration come from the first segment of the first part
                        // only, while itineraryParts carries every part of the trip.
                        var selectedItineraryPart = new BrandedResultsItineraryPart()
                        {
                            departure = (SelectedFlightResponse.itineraryInformation.itinerary?.itineraryParts?.FirstOrDefault()?.segments?.FirstOrDefault()?.departure).Value,
                            arrival = (SelectedFlightResponse.itineraryInformation.itinerary?.itineraryParts?.FirstOrDefault()?.segments?.FirstOrDefault()?.arrival).Value,
                            duration = (SelectedFlightResponse.itineraryInformation.itinerary?.itineraryParts?.FirstOrDefault()?.segments?.FirstOrDefault()?.duration).Value,
                            brandOffers = brandedOffers,
                            itineraryParts = itineraryParts
                        };
                        // Appended to the shared SelectedFlightList, so earlier entries stay in
                        // front of it.
                        selectedFlightList.Add(selectedItineraryPart);


                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and returns normally. Callers get no signal that the shared
                // state may be incomplete.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Sets up the passenger list and the first edit form. Settings.Current.AgentRemark is
        /// emptied and IsPaxUpdateFromBooking is set on every call, before any checks.
        /// </summary>
        private async Task PopulateFirstPaxInfo(List<PassengerPartialInfo> passengerPartialInfoList)
        {

            try
            {
                ViewModel.IsPaxUpdateFromBooking = true;
                Settings.Current.AgentRemark = string.Empty;
                // Prefilling applies only when FlyerID is set and LoginType matches the
                // LoginType.GUEST name, ignoring case.
                if (!string.IsNullOrEmpty(Settings.Current.FlyerID) && !string.IsNullOrEmpty(Settings.Current.LoginType) && Settings.Current.LoginType.Equals(Enum.GetName(typeof(LoginType), LoginType.GUEST), StringComparison.OrdinalIgnoreCase))
                {
                    if (passengerPartialInfoList != null)
                    {
                        foreach (PassengerPartialInfo passenger in passengerPartialInfoList)
                        {
                            // Only the first passenger flagged IsThisTheFirstPassenger is
                            // considered. The loop breaks after it whether or not a name was
                            // found.
                            if (passenger.IsThisTheFirstPassenger)
                            {
                                // Awaited before reading Settings, so the first and last names
                                // read below are the ones present after CheckRecentProfile
                                // finishes.
                                await CheckRecentProfile(passenger?.PassengerType);
                                // The name is left unchanged only when both parts are empty. If
                                // just one is present, the result still has the slash, e.g.
                                // "/FirstName".
                                if (string.IsNullOrEmpty(Settings.Current.FirstName) && string.IsNullOrEmpty(Settings.Current.LastName))
                                {
                                    break;
                                }
                                passenger.PassengerName = $"{Settings.Current.LastName}/{Settings.Current.FirstName}";
                                break;
                            }
                        }
                    }
                }

                // Wraps the list in a new observable collection. A null list makes the constructor
                // throw, which ends up in the catch and skips the rest.
                ViewModel.PassengerPartialInfoList = new System.Collections.ObjectModel.ObservableCollection<PassengerPartialInfo>(passengerPartialInfoList);

                // All is used only to visit each passenger: the lambda returns true every time, so
                // none is skipped.
                ViewModel.PassengerPartialInfoList.All(pax =>
                    {
                        // Type names are matched ignoring case. Any type other than Adult or
                        // Child, including an unexpected one, is shown as Infant, and a null type
                        // throws into the catch.
                        if (pax.PassengerType.Equals("Adult", StringComparison.OrdinalIgnoreCase))
                        {
                            pax.PassengerTypeDisplay = DallaVex.Shared.Resources.Adult;
                        }
                        else if (pax.PassengerType.Equals("Child", StringComparison.OrdinalIgnoreCase))
                        {
                            pax.PassengerTypeDisplay = DallaVex.Shared.Resources.Child;
                        }
                        else
                        {
                            pax.PassengerTypeDisplay = DallaVex.Shared.Resources.Infant;
                        }
                        return true;
                    });


                // Set to 1 while the first passenger in the list is the one loaded, so this
                // counter counts from 1.
                ViewModel.CurrentlySelectedPaxIndexForEdit = 1;
                var currentPaxForEdit = ViewModel.PassengerPartialInfoList.FirstOrDefault();
                if (currentPaxForEdit != null)
                {
                    // The edit view model is built for the first passenger. CheckRecentProfile
                    // then runs again for that passenger's type, and the page is initialized only
                    // if a view model came back.
                    PassengerDetailsViewModel passengerDetialsVM = await ViewModel.PrepareNextPassengerInfo(currentPaxForEdit);
                    await CheckRecentProfile(currentPaxForEdit?.PassengerType);
                    if (passengerDetialsVM != null)
                    {
                        this.InitializePassengerDetialPage(passengerDetialsVM, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // The passenger list is passed to the log along with the exception.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, passengerPartialInfoList);
            }
        }

        /// <summary>
        /// Replaces monthLists on every call, so repeated calls do not duplicate months.
        /// </summary>
        private void InitializeDate()
        {

            try
            {
                ViewModel.monthLists = new List<MonthList>();
                // Ethiopian mode lists 13 months in order from SeptemberET, with Value 1 to 13.
                // Both MonthEN and MonthName hold the same localized resource text.
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.SeptemberET, MonthName = DallaVex.Shared.Resources.SeptemberET, Value = 1 });
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.OctoberET, MonthName = DallaVex.Shared.Resources.OctoberET, Value = 2 });
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.NovemberET, MonthName = DallaVex.Shared.Resources.NovemberET, Value = 3 });
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.DecemberET, MonthName = DallaVex.Shared.Resources.DecemberET, Value = 4 });
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.JanuaryET, MonthName = DallaVex.Shared.Resources.JanuaryET, Value = 5 });
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.FebruaryET, MonthName = DallaVex.Shared.Resources.FebruaryET, Value = 6 });
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.MarchET, MonthName = DallaVex.Shared.Resources.MarchET, Value = 7 });
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.AprilET, MonthName = DallaVex.Shared.Resources.AprilET, Value = 8 });
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.MayET, MonthName = DallaVex.Shared.Resources.MayET, Value = 9 });
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.JuneET, MonthName = DallaVex.Shared.Resources.JuneET, Value = 10 });
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.JulyET, MonthName = DallaVex.Shared.Resources.JulyET, Value = 11 });
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.AugestET, MonthName = DallaVex.Shared.Resources.AugestET, Value = 12 });
                    // The thirteenth entry, Value 13, follows the twelve others.
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = DallaVex.Shared.Resources.PuagumeET, MonthName = DallaVex.Shared.Resources.PuagumeET, Value = 13 });
                }
                else
                {
                    // Gregorian mode adds one entry per Months enum value, in declaration order.
                    // Value is not set here, so it keeps its default.
                    foreach (object value in Enum.GetValues(typeof(Months)))
                    {

                        // MonthEN keeps the enum name, and MonthName looks up a resource string
                        // with that name in Resources.Culture.
                        ViewModel.monthLists.Add(new MonthList() { MonthEN = value.ToString(), MonthName = DallaVex.Shared.Resources.ResourceManager.GetString(value.ToString(), DallaVex.Shared.Resources.Culture) });

                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part-way leaves monthLists holding only the months added before it.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);

            }

        }
    }
}
