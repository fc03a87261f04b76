/*
 * Builds the check-in trip summary: it turns the first passenger's itinerary, held in the shared
 * check-in globals, into one display row per flight, and it exposes three navigation commands.
 * Each command handler returns at once while IsBusy is set and wraps its work in a Busy scope, so
 * repeated taps during an await are ignored. The caller must await PrepareTripSummeryData before
 * the list holds any rows. Dates use a day-month-year Gregorian format unless the Ethiopian
 * calendar setting replaces them.
 */
using DallaVex.Booking;
using DallaVex.Shared;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
	public class CheckInTripSummaryViewModel : BaseViewModel
	{
		#region Properties
		/// <summary>
		/// Created once in the constructor and reused for every date conversion in
		/// PrepareTripSummeryData.
		/// </summary>
		public EthiopianCalendarFormatter etCalenar;
		ObservableCollection<TripSummerySegment> _tripSummerySegment;
		public ObservableCollection<TripSummerySegment> TripSummerySegmentList
		{
			get { return _tripSummerySegment; }
			set { SetPropertyChanged(ref _tripSummerySegment, value); }
		}
		public ICommand PreviewPassengerInfoClickedCommand { private set; get; }
		public ICommand FlightDetailsClickedCommand { private set; get; }
		public ICommand CloseButtonCommand { private set; get; }
		#endregion

		public CheckInTripSummaryViewModel()
		{
			PreviewPassengerInfoClickedCommand = new Command(() => PreviewPassengerInfoButton_Clicked());
			FlightDetailsClickedCommand = new Command(() => FlightDetails_Clicked());
			CloseButtonCommand = new Command(() => CloseButton_Clicked());
			etCalenar = new EthiopianCalendarFormatter();
		}

		private async void PreviewPassengerInfoButton_Clicked()
		{
			if (IsBusy)
			{
				return;
			}
			using (new Busy(this))
			{
				// On pop route
				await PageService.GetPageServiceInstance.OnPopAsync();
			}
		}

		private async void FlightDetails_Clicked()
		{
			if (IsBusy)
			{
				return;
			}
			using (new Busy(this))
			{
				try
				{
					// Any failure to build or push the page is logged and swallowed, so the user
					// stays on the summary.
					var pageToPush = new TripDetailsPage()
					{
						BarBackgroundColor = Color.White
					};

					// On push route
					await PageService.GetPageServiceInstance.OnPushAsync(pageToPush);
				}
				catch (Exception exc)
				{
					Utility.ErrorLog(exc, "FlightDetails_Clicked()");
				}
			}
		}

		private async void CloseButton_Clicked()
		{
			if (IsBusy)
			{
				return;
			}
			using (new Busy(this))
			{
				// Returns true only for Yes; No or dismissing the alert leaves the check-in in
				// progress.
				var action = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSureYouWantToCancelThisCheckIn, null, Resources.Yes, Resources.No);
				if (!action)
				{
					// tapped cancel
					return;
				}
				// On pop route
				await PageService.GetPageServiceInstance.OnPopToRoot();
			}
		}

		public async Task PrepareTripSummeryData()
		{
			try
			{
				// Only the first passenger is read. A null anywhere in this chain gives null, so
				// the list ends up empty.
				var passengerItenirary = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo?.PassengerInformationList?.FirstOrDefault()?.itinerary?.ItineraryPart;

				var itenirary = passengerItenirary;
				// A new collection is assigned before the loops, so the view gets an empty list
				// even when data is missing or an exception stops the build.
				TripSummerySegmentList = new ObservableCollection<TripSummerySegment>();
				if (itenirary != null && itenirary.Count > 0)
				{
					foreach (var itineraryInfo in itenirary)
					{
						var allSegment = itineraryInfo.Segment;
						foreach (var segment in allSegment)
						{
							var flightDetails = segment.FlightDetail;
							// One row per flight detail, so a segment with several flight details
							// yields several rows.
							foreach (var segmentOldStyle in flightDetails)
							{
								DateTime depTime = new DateTime();
								string depTimeOnly = string.Empty;
								string arrTimeOnly = string.Empty;
								try
								{
									if (segmentOldStyle?.DepartureTime != null)
									{
										// A value such as yyyy-MM-ddTHH:mm:ss splits into a date
										// part and a time part, and the first five characters of
										// the time part give HH:mm. A time part shorter than five
										// characters throws, and the catch below keeps the
										// defaults.
										var departure = segmentOldStyle?.DepartureTime?.Split('T');
										if (departure != null && departure.Count() > 1)
										{
											// Convert.ToDateTime parses with the current culture.
											depTime = Convert.ToDateTime(departure[0]);
											depTimeOnly = departure[1].Substring(0, 5);
										}
									}
									if (segmentOldStyle?.ArrivalTime != null)
									{
										var arrival = segmentOldStyle?.ArrivalTime.Split('T');
										if (arrival != null && arrival.Count() > 1)
										{
											arrTimeOnly = arrival[1].Substring(0, 5);
										}
									}
								}
								catch (Exception exc)
								{
									Utility.ErrorLog(exc, $"{GetType().FullName}.{GetType().Name}");
								}
								TripSummerySegment newSegment = new TripSummerySegment();
								newSegment.IsOutbound = true;
								// depTime stays at its default (DateTime.MinValue) when no date
								// was parsed, so "-" is shown instead of a date.
								newSegment.DepartureDate = depTime != DateTime.MinValue ? depTime.ToString("dd-MMM-yyyy") : "-";
								newSegment.DepartureAriport = segmentOldStyle.DepartureAirport;
								newSegment.DepartureAriportName = segmentOldStyle.departureAirportName;
								newSegment.ArrivalAriport = segmentOldStyle.ArrivalAirport;
								newSegment.ArrivalAriportName = segmentOldStyle.arrivalAirportName;
								newSegment.DepartureTime = string.IsNullOrEmpty(depTimeOnly) ? "" : depTimeOnly;
								newSegment.ArrivalTime = string.IsNullOrEmpty(arrTimeOnly) ? "" : arrTimeOnly;
								newSegment.FlightNumber = $"{segmentOldStyle.OperatingAirline}{segmentOldStyle.FlightNumber}";
								newSegment.BookingClass = segment.CabinText;
								// Ethiopian calendar support
								try
								{
									if (Settings.Current.ShowDateTimeInEthiopianCalendar)
									{
										if (segmentOldStyle.DepartureTime != null)
										{
											DateTime depDateTime = DateTime.MinValue;
											// If parsing fails, the value is DateTime.MinValue. A
											// string shorter than 18 characters throws, the catch
											// keeps the Gregorian values already set, and for
											// departure it can leave the date changed while the
											// time is not.
											DateTime.TryParse(segmentOldStyle.DepartureTime.Substring(0, 18),
												System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out depDateTime);
											// This only labels the value as UTC; the hour and
											// minute passed to the formatter are not shifted.
											depDateTime = DateTime.SpecifyKind(depDateTime, DateTimeKind.Utc);
											var depOnEtCalendarDateTime = etCalenar.FormatDateTime(depDateTime, depDateTime.Hour, depDateTime.Minute, EthiopianCalendarFormat.FromEnglish);
											newSegment.DepartureDate = depOnEtCalendarDateTime.Date;
											newSegment.DepartureTime = depOnEtCalendarDateTime.Time;
										}
										if (segmentOldStyle.ArrivalTime != null)
										{
											DateTime arrDateTime = DateTime.MinValue;
											DateTime.TryParse(segmentOldStyle.ArrivalTime.Substring(0, 18),
												System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out arrDateTime);
											arrDateTime = DateTime.SpecifyKind(arrDateTime, DateTimeKind.Utc);
											var arrOnEtCalendarDateTime = etCalenar.FormatDateTime(arrDateTime, arrDateTime.Hour, arrDateTime.Minute, EthiopianCalendarFormat.FromEnglish);
											// For arrival only the time is replaced, because the
											// row has no arrival date field.
											newSegment.ArrivalTime = arrOnEtCalendarDateTime.Time;
										}
									}
								}
								catch (Exception exc)
								{
									Utility.ErrorLog(exc, $"{GetType().FullName}.{GetType().Name}", "date conversion");
								}
								// RTL 
								if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.Arabic))
								{
									// Under Arabic, the direction icon is turned half a circle to
									// suit the right-to-left layout.
									newSegment.IconRotation = -180;
								}
								TripSummerySegmentList.Add(newSegment);
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				// Rows added before the failure stay in the list, and the passenger list is passed
				// along to the error log.
				Utility.ErrorLog(exc, $"{GetType().FullName}.{GetType().Name}", CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo?.PassengerInformationList);
			}
		}
	}
}
