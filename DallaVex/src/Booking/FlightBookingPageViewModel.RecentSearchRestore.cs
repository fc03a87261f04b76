/*
 * Restores the flight search form from a recent search that the user picks. It first loads the
 * airport list. For one-way and round-trip searches it rebuilds the departure and arrival
 * airports, dates, passengers and fare class on this view model, then pops the current page. For
 * multi-city searches it finds the stored multi-city search with the same code and places its
 * details on the shared BookingGlobalVariables instance. It then opens MultiCitiesPage when that
 * data has segments, or shows an error toast when it does not. A HUD stays up for the whole call,
 * and exceptions are logged.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DallaVex.Shared;
using Fusillade;
using Xamarin.Forms;


namespace DallaVex.Booking
{
	public partial class FlightBookingPageViewModel : BaseViewModel
	{
		/// <summary>
		/// It is async void, so callers cannot await it, and any failure is handled only by the
		/// catch blocks inside.
		/// </summary>
		public async void RecentFlightToolbarItem_Clicked(RecentFlight recentFlight)
		{
			try
			{
				// The using block disposes the HUD on every exit, including the navigation at the
				// end and any exception thrown inside.
				using (var hud = new HUD())
				{
					// The airport list is fetched before the trip type is checked, so multi-city
					// restores also wait for this call.
					AirportsResponse GetAirportDetails = await _iAirportService.GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");

					if (recentFlight != null)
					{
						if (recentFlight.TripType != TripType.Multicity)
						{
							Airport departureAirport = null;
							Airport arrivalAirport = null;
							// The lookup runs only when the list has entries; otherwise both
							// airports stay null and the fallback branches below build them from
							// the stored search alone.
							if (GetAirportDetails != null && GetAirportDetails != null && GetAirportDetails.AirportList?.Count > 0)
							{
								// Codes are matched with ordinary string equality, which is
								// case-sensitive, and the first match wins.
								departureAirport = GetAirportDetails.AirportList.Where(p => p.AirportCode == recentFlight.DepartureAirportCode).FirstOrDefault();
								arrivalAirport = GetAirportDetails.AirportList.Where(p => p.AirportCode == recentFlight.ArrivalAirportCode).FirstOrDefault();
							}

							if (departureAirport != null)
							{
								// Names, label and the arrival-only and departure-only flags come
								// from the live airport list, while the domestic, birth-date,
								// train and country values always come from the stored search.
								DepartureAirport = new Airport
								{
									AirportCode = recentFlight.DepartureAirportCode,
									AirportName = departureAirport.AirportName,
									AirportShortName = departureAirport.AirportShortName,
									Label = departureAirport.Label,
									IsDomestic = recentFlight.IsDepartureAirportDomestic,
									IsBirthDateRequired = recentFlight.IsBirthDateRequiredForOrigin,
									HasTrain = recentFlight.OriginTrainStationsCode != null && recentFlight.Origin != recentFlight.OriginTrainStationsCode,
									TrainStationsCode = recentFlight.OriginTrainStationsCode,
									TrainStationsName = recentFlight.OriginTrainStationsName,
									TrainStationsShortName = recentFlight.OriginTrainStationsName,
									TrainStationsCountryCode = recentFlight.DepartureCountryCode,
									CountryCode = recentFlight.DepartureCountryCode,
									IsArrivalAirportOnly = departureAirport.IsArrivalAirportOnly,
									IsDepartureAirportOnly = departureAirport.IsDepartureAirportOnly
								};
							}
							else
							{
								// With no live match, the stored airport name fills the name,
								// short name and label alike.
								DepartureAirport = new Airport
								{
									AirportCode = recentFlight.DepartureAirportCode,
									AirportName = recentFlight.DepartureAirportName,
									AirportShortName = recentFlight.DepartureAirportName,
									Label = recentFlight.DepartureAirportName,
									IsDomestic = recentFlight.IsDepartureAirportDomestic,
									IsBirthDateRequired = recentFlight.IsBirthDateRequiredForOrigin,
									HasTrain = recentFlight.OriginTrainStationsCode != null && recentFlight.Origin != recentFlight.OriginTrainStationsCode,
									TrainStationsCode = recentFlight.OriginTrainStationsCode,
									TrainStationsName = recentFlight.OriginTrainStationsName,
									TrainStationsShortName = recentFlight.OriginTrainStationsName,
									TrainStationsCountryCode = recentFlight.DepartureCountryCode,
									CountryCode = recentFlight.DepartureCountryCode,
									IsArrivalAirportOnly = recentFlight.DepartureAirportIsArrivalAirportOnly,
									IsDepartureAirportOnly = recentFlight.DepartureAirportIsDepartureAirportOnly
								};
							}
							if (arrivalAirport != null)
							{
								ArrivalAirport = new Airport
								{
									AirportCode = recentFlight.ArrivalAirportCode,
									AirportName = arrivalAirport.AirportName,
									Label = arrivalAirport.Label,
									AirportShortName = arrivalAirport.AirportShortName,
									IsDomestic = recentFlight.IsArrivalAirportDomestic,
									IsBirthDateRequired = recentFlight.IsBirthDateRequiredForDestination,
									HasTrain = recentFlight.DestinationTrainStationsCode != null && recentFlight.Destination != recentFlight.DestinationTrainStationsCode,
									TrainStationsCode = recentFlight.DestinationTrainStationsCode,
									TrainStationsName = recentFlight.DestinationTrainStationsName,
									TrainStationsShortName = recentFlight.DestinationTrainStationsName,
									TrainStationsCountryCode = recentFlight.ArrivalCountryCode,
									CountryCode = recentFlight.ArrivalCountryCode,
									IsArrivalAirportOnly = arrivalAirport.IsArrivalAirportOnly,
									IsDepartureAirportOnly = arrivalAirport.IsDepartureAirportOnly
								};
							}
							else
							{
								ArrivalAirport = new Airport
								{
									AirportCode = recentFlight.ArrivalAirportCode,
									AirportName = recentFlight.ArrivalAirportName,
									Label = recentFlight.ArrivalAirportName,
									AirportShortName = recentFlight.ArrivalAirportName,
									IsDomestic = recentFlight.IsArrivalAirportDomestic,
									IsBirthDateRequired = recentFlight.IsBirthDateRequiredForDestination,
									HasTrain = recentFlight.DestinationTrainStationsCode != null && recentFlight.Destination != recentFlight.DestinationTrainStationsCode,
									TrainStationsCode = recentFlight.DestinationTrainStationsCode,
									TrainStationsName = recentFlight.DestinationTrainStationsName,
									TrainStationsShortName = recentFlight.DestinationTrainStationsName,
									TrainStationsCountryCode = recentFlight.ArrivalCountryCode,
									CountryCode = recentFlight.ArrivalCountryCode,
									IsArrivalAirportOnly = recentFlight.ArrivalAirportIsArrivalAirportOnly,
									IsDepartureAirportOnly = recentFlight.ArrivalAirportIsDepartureAirportOnly
								};
							}

							IsOriginAndDestinationSelected = true;
							// ReturnDate is set only for round trips, so other trip types keep
							// whatever value it held before.
							if (recentFlight.TripType == TripType.RoundTrip)
							{
								ReturnDate = recentFlight.ReturnDate;
							}

							DepartureDate = recentFlight.DepartureDate;
							TripType = recentFlight.TripType;

							// Passenger Selection
							NumberOfAdultForPassengerSelection = recentFlight.NumberOfAdult;
							NumberOfChild = recentFlight.NumberOfChildren;
							NumberOfInfantForPassengerSelection = recentFlight.NumberOfInfant;

							// Counts above 1 take the plural resource and anything else takes the
							// singular, so 0 or 1 children both read "<n> Child".
							var n_adults = recentFlight.NumberOfAdult > 1 ? $"{recentFlight.NumberOfAdult} {Resources.Adults}" : $"{recentFlight.NumberOfAdult} {Resources.Adult}";
							var n_children = recentFlight.NumberOfChildren > 1 ? $"{recentFlight.NumberOfChildren} {Resources.Children}" : $"{recentFlight.NumberOfChildren} {Resources.Child}";
							var n_infants = recentFlight.NumberOfInfant > 1 ? $"{recentFlight.NumberOfInfant} {Resources.Infants}" : $"{recentFlight.NumberOfInfant} {Resources.Infant}";

							// For 2 adults, 1 child and 0 infants this gives "2 Adults, 1 Child, 0
							// Infant", using the resource text.
							PassengerSelectionText = $"{n_adults}, {n_children}, {n_infants}";
							AwardBooking = recentFlight.AwardBooking;

							//Fare type
							BookingClass = recentFlight.BookingClass;

							// The comparison ignores case; a class other than Economy, Business or
							// Both calls none of the handlers and leaves the fare-class selection
							// as it was.
							if (string.Equals(BookingClass, "Economy", StringComparison.OrdinalIgnoreCase))
							{
								EconomyClassClicked();
							}
							else if (string.Equals(BookingClass, "Business", StringComparison.OrdinalIgnoreCase))
							{
								BusinessClassClicked();
							}
							else if (string.Equals(BookingClass, "Both", StringComparison.OrdinalIgnoreCase))
							{
								BothClassClicked();
							}

							// Both airports were assigned in the branches above, so they are not
							// null here.
							DepartureAirportCode = DepartureAirport.AirportCode;
							// Each restored field is shown in black.
							DepartureAirportCodeColor = Color.Black;

							DepartureAirportFullName = DepartureAirport?.AirportName;
							DepartureAirportName = DepartureAirport?.AirportShortName;
							DepartureAirportNameColor = Color.Black;

							ArrivalAirportCode = ArrivalAirport.AirportCode;
							ArrivalAirportCodeColor = Color.Black;
							ArrivalAirportFullName = ArrivalAirport?.AirportName;
							ArrivalAirportName = ArrivalAirport?.AirportShortName;
							ArrivalAirportNameColor = Color.Black;

							if (recentFlight.TripType == TripType.RoundTrip)
							{
								// Dates use the culture from Resources, so the day and month names
								// follow the app's language.
								ReturnMonthDay = ReturnDate.ToString("dd/MM", Resources.Culture);
								ReturnMonthDayColor = Color.Black;

								// When the Ethiopian calendar setting is on, the long return date
								// is formatted with that calendar instead of the Gregorian
								// pattern.
								ReturnDateLong = Settings.Current.ShowDateTimeInEthiopianCalendar ? etCalenar.FormatDate(ReturnDate, EthiopianCalendarFormat.m12hours) : ReturnDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
								ReturnDateLongColor = Color.Black;

								// For Round Trip
								OnTripTypeCommand.Execute("RoundTrip");
							}
							else if (recentFlight.TripType == TripType.OneWay)
							{
								// For One Way
								OnTripTypeCommand.Execute("OneWay");
							}
							else
							{
								// For Multicity
								OnTripTypeCommand.Execute("MultiCities");
							}

							// This text is built from the NumberOfAdult, NumberOfChildren and
							// NumberOfInfant properties with tab separators. It uses the same
							// singular and plural rule as above.
							if (NumberOfAdult > 1)
							{
								Passengers = $"{NumberOfAdult} {Resources.Adults}" + "\t ";
							}
							else
							{
								Passengers = $"{NumberOfAdult} {Resources.Adult}" + "\t ";
							}
							if (NumberOfChildren > 1)
							{
								Passengers = Passengers + $"{NumberOfChildren} {Resources.Children}" + "\t ";
							}
							else
							{
								Passengers = Passengers + $"{NumberOfChildren} {Resources.Child}" + "\t ";
							}
							if (NumberOfInfant > 1)
							{
								Passengers = Passengers + $"{NumberOfInfant} {Resources.Infants}";
							}
							else
							{
								Passengers = Passengers + $"{NumberOfInfant} {Resources.Infant}";
							}
						}
						else
						{
							// A failure while reading the stored multi-city searches is logged
							// here and does not stop the method, so the check after the branch
							// then decides between navigating and showing a toast.
							try
							{
								var resentFlightList = await new RecentMulticityFlights().GetRecentMultiCityFlightAsync();

								if (resentFlightList != null && resentFlightList.Count > 0)
								{
									// Only entries whose flight details have at least one historic
									// air bound are kept for matching.
									resentFlightList = resentFlightList.Where(p => p.SelectedFullFlightDetails != null && p.SelectedFullFlightDetails.HistoricAirbounds != null && p.SelectedFullFlightDetails.HistoricAirbounds.Count > 0).ToList();
									if (resentFlightList.Count > 0)
									{
										// The stored search is matched to the tapped one by
										// SelectedSearchFlightCode; with no match the shared
										// details are left unchanged.
										var recentFlightDetails = resentFlightList.Where(x => x.SelectedSearchFlightCode == recentFlight.SelectedSearchFlightCode).FirstOrDefault();

										if (recentFlightDetails != null && recentFlightDetails.SelectedFullFlightDetails != null)
										{
											// The matched details go on the shared global
											// instance, and the segment check below reads them
											// from there.
											BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = recentFlightDetails.SelectedFullFlightDetails;
										}
									}
								}
							}
							catch (Exception ex)
							{
								Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}Firebase searchFlight", searchFlightAnalticsModel);
							}
						}
					}



					if (recentFlight.TripType != TripType.Multicity)
					{
						// For one-way and round-trip searches the form is already filled, so the
						// picker page is simply closed.
						await PageService.GetPageServiceInstance.OnPopAsync();
					}
					else if (BookingGlobalVariables.GetGlobalVariablesInstance != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.MultiCitySegments.Count > 0)
					{
						// The multi-city page is pushed only when the shared details hold at least
						// one multi-city segment.
						MultiCitiesPage multiCitiesPage = new MultiCitiesPage();
						multiCitiesPage.BarBackgroundColor = Color.White;
						await PageService.GetPageServiceInstance.OnPushAsync(multiCitiesPage);
					}
					else
					{
						// With no usable multi-city data, the user sees an error toast and stays
						// on the current page.
						Extensions.ToToast(Resources.ErrorHasOccured);
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception from the airport fetch, the restore or the navigation ends up here
				// and is logged.
				Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", RecentFlightToolbarItem_Clicked());
			}
		}
	}
}
