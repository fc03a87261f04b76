/*
 * Backs the flight search page: the constructor seeds defaults, and the methods below respond to
 * taps on the booking class, passenger counters and airport swap icon. The constructor takes a
 * default departure airport from saved settings, sets placeholder dates for tomorrow and five days
 * out, starts as a round trip and wires every command to its handler. The class methods highlight
 * one option, set BookingClass and record the choice in searchFlightAnalticsModel. The passenger
 * handlers call their colour method before changing counts, so the colours are worked out from the
 * counts as they will be after the change. The counts stay within at most 9 adults plus children,
 * at most 6 children, and no more infants than adults.
 */
using System;
using System.Collections.Generic;
using DallaVex.Services;
using DallaVex.Shared;
using DallaVex.Shared.Models;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class FlightBookingPageViewModel : BaseViewModel
    {
        #region Declaration
		/// <summary>
		/// Grey used for airport and date placeholders that are not yet filled in and for the
		/// classes not chosen.
		/// </summary>
		public readonly Color inactiveFontColor = Color.FromHex("#9E9E9E");
		/// <summary>
		/// Captured once, when the view model is created, so all default and limit dates share one
		/// base time; tommorowDate is the default departure and todayDatePlusFive the default
		/// return.
		/// </summary>
		public readonly DateTime tommorowDate = DateTime.Now.AddDays(1),
							  todayDatePlusFive = DateTime.Now.AddDays(5),
							  todayDate = DateTime.Now,
							  nextYearDate = DateTime.Now.AddYears(1);
		/// <summary>
		/// DependencyService.Get gives null when no implementation is registered, which is why the
		/// constructor checks firebaseAnalytics before use.
		/// </summary>
		IAnalytics firebaseAnalytics = DependencyService.Get<IAnalytics>();
		IOraclceDMP oraclceDMP = DependencyService.Get<IOraclceDMP>();
		EthiopianCalendarFormatter etCalenar = new EthiopianCalendarFormatter();
		int numberOfAdult = 1;
		SelectedFullFlightDetails selectedFullFlightDetails = new SelectedFullFlightDetails();
		bool isSegmentAvailable = true;
		/// <summary>
		/// SearchTerm is overwritten by each class-selection method, so it always holds the last
		/// class chosen.
		/// </summary>
		public SearchFlightAnalticsModel searchFlightAnalticsModel = new SearchFlightAnalticsModel();
		#endregion

		#region FlightBookingPageViewModel BindableProperties
		/// <summary>
		/// All setup sits in one try block; if any step throws, the error is logged and the steps
		/// after it are not run, so later properties and commands may stay unset.
		/// </summary>
		public FlightBookingPageViewModel()
		{
			try
			{
				// Voice search settings are fetched asynchronously on the UI thread, so
				// IsVoiceSearchEnabled is set only after the constructor has returned.
				Device.BeginInvokeOnMainThread(async () =>
				{
					await DallaVex.Shared.Helpers.VoiceRecognition.GetvoiceSearchConfig();
					IsVoiceSearchEnabled = await CheckVoiceSearchEnabled();
				});

				if (firebaseAnalytics != null)
					firebaseAnalytics.SetScreenName(ScreenNames.BookFlightPage, GetType().Name);
				Settings.Current.RoundTripButtonText = Resources.FindNextFlight;

				OneWayLabelColor = Color.FromHex("#8e8e8e");
				RoundTripLabelColor = (Color)Application.Current.Resources["etColor"];
				MultiCityLabelColor = Color.FromHex("#8e8e8e");

				searchFlightDMPModel = new SearchFlightDMPModel();
				IApiService apiService = new ApiService(Keys.MicroServiceUrl);
				_iAirportService = new AirportService(apiService);

				BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails();
				exchangeService = new ExchangeService(new ApiExchangeService(null));

				Passengers = $"1 {Resources.Adult}\t 0 {Resources.Child}\t 0 {Resources.Infant}";

				// The saved class is read as "1" for economy and "2" for business; any other value
				// leaves BookingClass unchanged on this path.
				if (IsFromCheapestFares)
				{
					if (Settings.Current.ChooseFlightClass.Equals("1"))
					{
						BookingClass = Resources.Economy;
					}
					else if (Settings.Current.ChooseFlightClass.Equals("2"))
					{
						BookingClass = Resources.Business;
					}
				}
				else
				{
					BookingClass = Resources.BookingClassBoth;
				}

				// DefaultAirport is parsed as "Name (CODE)..." text: for "Springfield (SPF)" the
				// '(' is at index 12, so the code is Substring(13, 3) = "SPF" and the name is
				// Substring(0, 11) = "Springfield", dropping the space before the bracket.
				if (!string.IsNullOrEmpty(Settings.Current.DefaultAirport) && !IsExchangeFlight && Settings.Current.DefaultAirport.Length > 4 && !IsDynamicLink)
				{
					DepartureAirportCode = Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3);
					DepartureAirportName = Settings.Current.DefaultAirport.Substring(0, Settings.Current.DefaultAirport.IndexOf('(') - 1);
					DepartureAirportFullName = Settings.Current.DefaultAirport;
					DepartureAirport = new Airport { AirportCode = DepartureAirportCode, AirportName = DepartureAirportName, CountryCode = Settings.Current.DefaultAirportCountryCode };
					DepartureAirportCodeColor = Color.Black;
					DepartureAirportNameColor = Color.Black;
				}
				else if (IsDynamicLink)
				{
					DepartureAirportCode = string.Empty;
					DepartureAirportName = string.Empty;
					DepartureAirportFullName = string.Empty;
				}
				else
				{
					DepartureAirportFullName = Resources.WhereFrom;
					DepartureAirportCodeColor = inactiveFontColor;
					DepartureAirportNameColor = inactiveFontColor;
				}

				ArrivalAirportFullName = Resources.WhereTo;

				// If departure date texts already hold values they are kept and shown in black;
				// otherwise tomorrow becomes the default, with a prompt as the long text.
				if (!string.IsNullOrEmpty(DepartureMonthDay) && !string.IsNullOrEmpty(DepartureDateLong))
				{
					DepartureDateLongColor = Color.Black;
					DepartureMonthDayColor = Color.Black;
				}
				else
				{
					DepartureMonthDay = tommorowDate.ToString("dd/MM", Resources.Culture);
					DepartureDateLong = Resources.SelectDepart;
					DepartureDate = tommorowDate;
				}

				ReturnMonthDay = todayDatePlusFive.ToString("dd/MM", Resources.Culture);
				ReturnDate = todayDatePlusFive;
				ReturnDateLong = Resources.SelectReturn;

				TripType = TripType.RoundTrip;
				AwardBooking = false;
				IsRoundTrip = true;

				DepartureMinimumDate = todayDate;
				// Departure can be picked up to 329 days ahead and return up to 330, so a return
				// is still possible after the last allowed departure day.
				DepartureMaximumDate = DateTime.Now.AddDays(329);
				ReturnMinimumDate = todayDate;
				ReturnMaximumDate = DateTime.Now.AddDays(330);

				CheapestFaresCommand = new Command(async () => await CheapestFares_Clicked());
				SearchAvailableFlightCommand = new Command(async () => await SearchAvailableFlightAsync());
				PrepareExchangeCommand = new Command<IList<Xamarin.Forms.ToolbarItem>>(async (toolbarItems) => await PrepareExchange(toolbarItems));
				SaveRecentFlightCommand = new Command(() => SaveRecentFlightAsync());
				CacheBasicBookingInfoCommand = new Command(() => CacheBasicBookingInfo());
				ValidateBookingBasicInfoCommand = new Command(() => ValidateBookingBasicInfo());
				SelectPassengerCommand = new Command(async () => await SelectPassenger_Tabbed());
				BookingClassCommand = new Command(async () => await BookingClass_Tabbed());
				MilesCheckedCommand = new Command(() => MilesChecked_Clicked());
				OnDepartureAirportPickerButtonClickedCommand = new Command<string>(async (airportType) => await SelectDepartureAirportButton_Clicked(airportType));
				OnArrivalAirportPickerButtonClickedCommand = new Command<string>(async (airportType) => await SelectArrivalAirportButton_Clicked(airportType));
				OnTripTypeCommand = new Command<string>((tripType) => TripTypeButton_Clicked(tripType));
				OnRecentFlightCommand = new Command(async () => await RecentFlightToolbarItem_Clicked());
				OnPromoCodeCommand = new Command<Entry>((entry) => PromoCode_Tabbed(entry));
				OnInitializeViewModel = new Command(async () => await InitializeViewModel());
				// The command parameter is ignored; ChooseWhatToExchange is always called with
				// true.
				OnChooseWhatToExchangeCommand = new Command(async (isEdit) => await ChooseWhatToExchange(true));
				AirportExchangeCommand = new Command<Frame>((Frame) => AirportExchangeIconClicked(Frame));
				EconomyBookingClassCommand = new Command(() => EconomyClassClicked());
				BusinessBookingClassCommand = new Command(() => BusinessClassClicked());
				BothBookingClassCommand = new Command(() => BothClassClicked());
				OnGoToHomeCommand = new Command(async () => { await PageService.GetPageServiceInstance.OnPopAsync(); });

				PassengerSelectionCommand = new Command(() => PassengerSelectionClicked());

				// Highlights the combined class option and sets BookingClass to it, so this is the
				// class selection the page starts with.
				BothClassClicked();

				// Starting counts are 1 adult, 0 children and 0 infants, matching the Passengers
				// and PassengerSelectionText strings.
				NumberOfAdultForPassengerSelection = 1;
				NumberOfChild = 0;
				NumberOfInfantForPassengerSelection = 0;
				MaximumNumberOfAdult = 8;
				MaximumNumberOfChild = 6;
				MinimumNumberOfChild = 0;
				MaximumNumberOfInfant = 1;
				NumberOfAdultText = " 1 " + Resources.Adult;
				NumberOfChildText = " 0 " + Resources.Child;
				NumberOfInfantText = " 0 " + Resources.Infant;
				AddPassengerCommand = new Command<string>((passengerType) => AddPassenger_Clicked(passengerType));
				MinusPassengerCommand = new Command<string>((PassengerType) => MinusPassenger_Clicked(PassengerType));

				// At the starting counts every minus button is shown disabled and every plus
				// button emphasized.
				MinusChildTextColor = (Color)Application.Current.Resources["disabledTextColor"];
				AddChildTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];

				MinusAdultTextColor = (Color)Application.Current.Resources["disabledTextColor"];
				AddAdultTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];

				MinusInfantTextColor = (Color)Application.Current.Resources["disabledTextColor"];
				AddInfantTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];

				PassengerSelectionText = "1 " + Resources.Adult + ", 0 " + Resources.Child + ", 0 " + Resources.Infant;
			}
			catch (Exception ex)
			{
				Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
			}
		}
		#endregion

		#region FlightBookingPageViewModel Methods
		/// <summary>
		/// The chosen class is drawn dark at 18pt and the other two grey at 16pt; the same pattern
		/// holds for the two methods below.
		/// </summary>
		public void EconomyClassClicked()
		{
			EconomyClassColor = Color.FromHex("#212121");
			BothClassColor = inactiveFontColor;
			BusinessClassColor = inactiveFontColor;

			EconomyClassFontSize = 18;
			BothClassFontSize = 16;
			BusinessClassFontSize = 16;
			BookingClass = Resources.Economy;
			searchFlightAnalticsModel.SearchTerm = "Economy";
		}

		public void BusinessClassClicked()
		{
			BusinessClassColor = Color.FromHex("#212121");
			BothClassColor = inactiveFontColor;
			EconomyClassColor = inactiveFontColor;

			EconomyClassFontSize = 16;
			BothClassFontSize = 16;
			BusinessClassFontSize = 18;
			BookingClass = Resources.Business;
			searchFlightAnalticsModel.SearchTerm = "Business";
		}

		public void BothClassClicked()
		{
			BothClassColor = Color.FromHex("#212121");
			BusinessClassColor = inactiveFontColor;
			EconomyClassColor = inactiveFontColor;

			EconomyClassFontSize = 16;
			BothClassFontSize = 18;
			BusinessClassFontSize = 16;
			BookingClass = Resources.BookingClassBoth;
			searchFlightAnalticsModel.SearchTerm = "BookingClassBoth";
		}

		/// <summary>
		/// The passenger type is matched case-insensitively; any other string does nothing. Colours
		/// are updated first, from the counts before the increment.
		/// </summary>
		public void AddPassenger_Clicked(string passengerType)
		{
			if (passengerType.Equals("Adult", StringComparison.OrdinalIgnoreCase))
			{
				AddPassengerTextColor(passengerType);

				// An adult is added only if adults plus children stay at or under 9: with 5 adults
				// and 4 children, 5 + 4 + 1 = 10, so the count stays at 5. The label is rewritten
				// either way, plural above one.
				if (NumberOfAdultForPassengerSelection < 9)
				{
					if (NumberOfAdultForPassengerSelection + NumberOfChild + 1 <= 9)
					{
						NumberOfAdultForPassengerSelection += 1;
					}

					if (numberOfAdultForPassengerSelection > 1)
					{
						NumberOfAdultText = $"{numberOfAdultForPassengerSelection} {Resources.Adults}";
					}
					else
					{
						NumberOfAdultText = $"{numberOfAdultForPassengerSelection} {Resources.Adult}";
					}
				}
			}
			else if (passengerType.Equals("Child", StringComparison.OrdinalIgnoreCase))
			{
				AddPassengerTextColor(passengerType);
				// A child is added only under 6 children and while the total with adults stays at
				// or under 9.
				if (NumberOfChild < 6)
				{
					if (NumberOfAdultForPassengerSelection + NumberOfChild + 1 <= 9)
					{
						NumberOfChild += 1;
					}

					// With 9 adults and a child limit of 1, a warning toast is shown and the
					// limits and label below are not updated.
					if (MaximumNumberOfChild == 1 && NumberOfAdultForPassengerSelection == 9)
					{
						Resources.ReachedToMaximumNumberOfPassenger.ToToast(ToastNotificationType.Warning);
						return;
					}

					// The limits are recomputed from the new counts: MaximumNumberOfChild is 9
					// minus adults, capped at 6, so 4 adults give 5 and 2 adults give 6 rather
					// than 7.
					if (MaximumNumberOfAdult != 9 - numberOfChild)
					{
						MaximumNumberOfAdult = 9 - numberOfChild;
					}

					if (MaximumNumberOfChild != 9 - numberOfAdultForPassengerSelection)
					{
						MaximumNumberOfChild = (9 - numberOfAdultForPassengerSelection > 6) ? 6 : 9 - numberOfAdultForPassengerSelection;
					}

					if (numberOfChild > 1)
					{
						NumberOfChildText = $"{numberOfChild} {Resources.Children}";
					}
					else
					{
						NumberOfChildText = $"{numberOfChild} {Resources.Child}";
					}
				}
			}
			else if (passengerType.Equals("Infant", StringComparison.OrdinalIgnoreCase))
			{
				AddPassengerTextColor(passengerType);
				// An infant is added only under 3 infants and while adults are at least infants
				// plus one: with 2 adults and 2 infants, 2 >= 3 fails and nothing is added, so
				// infants never outnumber adults.
				if (NumberOfInfantForPassengerSelection < 3)
				{
					if (NumberOfAdultForPassengerSelection >= NumberOfInfantForPassengerSelection + 1)
					{
						NumberOfInfantForPassengerSelection += 1;
					}

					if (numberOfInfantForPassengerSelection > 1)
					{
						NumberOfInfantText = $"{numberOfInfantForPassengerSelection} {Resources.Infants}";
					}
					else
					{
						NumberOfInfantText = $"{numberOfInfantForPassengerSelection} {Resources.Infant}";
					}
				}
			}
		}

		/// <summary>
		/// Decrements keep at least 1 adult and never go below 0 children or infants; the count
		/// labels are not rewritten here.
		/// </summary>
		public void MinusPassenger_Clicked(string passengerType)
		{
			if (passengerType.Equals("Adult", StringComparison.OrdinalIgnoreCase))
			{
				MinusPassengerTextColor(passengerType);

				if (NumberOfAdultForPassengerSelection > 1)
				{
					// When adults equal infants, removing an adult also removes an infant: 2
					// adults and 2 infants become 1 and 1, so infants never exceed adults.
					if (NumberOfAdultForPassengerSelection > NumberOfInfantForPassengerSelection)
					{
						NumberOfAdultForPassengerSelection -= 1;
					}
					else if (NumberOfAdultForPassengerSelection == NumberOfInfantForPassengerSelection)
					{
						NumberOfAdultForPassengerSelection -= 1;
						NumberOfInfantForPassengerSelection -= 1;
					}
				}
			}
			else if (passengerType.Equals("Child", StringComparison.OrdinalIgnoreCase))
			{
				MinusPassengerTextColor(passengerType);
				if (NumberOfChild > 0)
				{
					NumberOfChild -= 1;
				}
			}
			else if (passengerType.Equals("Infant", StringComparison.OrdinalIgnoreCase))
			{
				MinusPassengerTextColor(passengerType);
				if (NumberOfInfantForPassengerSelection > 0)
				{
					NumberOfInfantForPassengerSelection -= 1;
				}
			}
		}

		/// <summary>
		/// Chooses plus and minus colours from the counts as they will be after one more passenger
		/// of the given type; only the first matching branch in each group applies.
		/// </summary>
		public void AddPassengerTextColor(string passengerTypes)
		{
			if (passengerTypes.Equals("Adult", StringComparison.OrdinalIgnoreCase))
			{
				if (NumberOfAdultForPassengerSelection + 1 <= 3 && (NumberOfInfantForPassengerSelection + 1) <= 3)
					AddInfantTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];

				// If the new total reaches 9, both the adult and child plus buttons are disabled:
				// 4 adults and 4 children with one more adult give 4 + 1 + 4 = 9.
				if (NumberOfAdultForPassengerSelection + 1 + NumberOfChild >= 9)
				{
					AddAdultTextColor = (Color)Application.Current.Resources["disabledTextColor"];
					AddChildTextColor = (Color)Application.Current.Resources["disabledTextColor"];
				}
				else if (NumberOfAdultForPassengerSelection + 1 >= 9)
				{
					MinusAdultTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
					AddAdultTextColor = (Color)Application.Current.Resources["disabledTextColor"];
				}
				else if (NumberOfAdultForPassengerSelection + 1 >= 2)
				{
					MinusAdultTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
					AddAdultTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
				}
			}
			else if (passengerTypes.Equals("Child", StringComparison.OrdinalIgnoreCase))
			{
				// A child that brings the total to 9 disables both plus buttons; otherwise
				// reaching 6 children disables only the child plus.
				if (NumberOfAdultForPassengerSelection + NumberOfChild + 1 >= 9)
				{
					AddAdultTextColor = (Color)Application.Current.Resources["disabledTextColor"];
					AddChildTextColor = (Color)Application.Current.Resources["disabledTextColor"];
				}
				else if (NumberOfChild + 1 >= 6)
				{
					MinusChildTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
					AddChildTextColor = (Color)Application.Current.Resources["disabledTextColor"];
				}
				else if (NumberOfChild + 1 >= 1)
				{
					MinusChildTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
					AddChildTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
				}
			}
			else if (passengerTypes.Equals("Infant", StringComparison.OrdinalIgnoreCase))
			{
				// Infant plus is disabled once the next infant would equal the adult count: with 2
				// adults and 1 infant, 2 == 1 + 1, so after this add no further infant is allowed.
				if (NumberOfAdultForPassengerSelection == NumberOfInfantForPassengerSelection + 1 || NumberOfAdultForPassengerSelection == NumberOfInfantForPassengerSelection)
				{
					AddInfantTextColor = (Color)Application.Current.Resources["disabledTextColor"];
					MinusInfantTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
				}
				else if (NumberOfInfantForPassengerSelection + 1 >= 3)
				{
					MinusInfantTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
					AddInfantTextColor = (Color)Application.Current.Resources["disabledTextColor"];
				}
				else if (NumberOfInfantForPassengerSelection + 1 >= 1)
				{
					MinusInfantTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
					AddInfantTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
				}
			}
		}

		/// <summary>
		/// Chooses colours from the counts as they will be after one passenger of the given type is
		/// removed.
		/// </summary>
		public void MinusPassengerTextColor(string passengerTypes)
		{
			if (passengerTypes.Equals("Adult", StringComparison.OrdinalIgnoreCase))
			{
				// If the remaining adults would equal a non-zero infant count, infant plus is
				// disabled, because one more infant would outnumber adults: 3 adults and 2 infants
				// leave 2 and 2.
				if (NumberOfAdultForPassengerSelection - 1 < 3 && NumberOfInfantForPassengerSelection == NumberOfAdultForPassengerSelection - 1 && NumberOfInfantForPassengerSelection != 0)
				{
					AddInfantTextColor = (Color)Application.Current.Resources["disabledTextColor"];
				}
				else if (NumberOfAdultForPassengerSelection - 1 <= 1)
				{
					MinusAdultTextColor = (Color)Application.Current.Resources["disabledTextColor"];
					AddAdultTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
				}

				else if (NumberOfAdultForPassengerSelection + NumberOfChild - 1 <= 9)
				{
					AddAdultTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
					AddChildTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
				}
				else if (NumberOfAdultForPassengerSelection >= 2)
				{
					MinusAdultTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
					AddAdultTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
				}
			}
			else if (passengerTypes.Equals("Child", StringComparison.OrdinalIgnoreCase))
			{
				// Removing the last child disables the child minus; the next check runs on its own
				// and re-enables both plus buttons whenever the total stays at or under 9.
				if (NumberOfChild - 1 <= 0)
				{
					MinusChildTextColor = (Color)Application.Current.Resources["disabledTextColor"];
					AddChildTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
				}

				if (NumberOfAdultForPassengerSelection + NumberOfChild - 1 <= 9)
				{
					AddAdultTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
					AddChildTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
				}
				else if (NumberOfChild >= 1)
				{
					MinusChildTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
					AddChildTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
				}
			}
			else if (passengerTypes.Equals("Infant", StringComparison.OrdinalIgnoreCase))
			{
				// Removing the last infant disables the infant minus and re-enables its plus.
				if (NumberOfInfantForPassengerSelection - 1 <= 0)
				{
					MinusInfantTextColor = (Color)Application.Current.Resources["disabledTextColor"];
					AddInfantTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
				}
				else if (NumberOfInfantForPassengerSelection >= 1)
				{
					MinusInfantTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
					AddInfantTextColor = (Color)Application.Current.Resources["emphasizedTextColor"];
				}
			}
		}

		/// <summary>
		/// Declared async void, so failures cannot reach the caller; the catch logs them here
		/// instead.
		/// </summary>
		async void AirportExchangeIconClicked(Frame Frame)
		{
			try
			{
				// The && pairs bind first, so this returns when both sides show their placeholders
				// or both full names are empty, leaving nothing to swap.
				if (DepartureAirportFullName == Resources.WhereFrom && ArrivalAirportFullName == Resources.WhereTo || (string.IsNullOrEmpty(DepartureAirportFullName) && string.IsNullOrEmpty(ArrivalAirportFullName)))
				{
					return;
				}
				// A swap is refused with a toast when the arrival airport may only be an arrival
				// or the departure airport may only be a departure, since swapping would put it on
				// the wrong side.
				if (ArrivalAirportFullName != Resources.WhereTo && !string.IsNullOrEmpty(ArrivalAirportCode) && !string.IsNullOrEmpty(ArrivalAirportName) && ArrivalAirport != null && ArrivalAirport.IsArrivalAirportOnly
					|| (DepartureAirportFullName != Resources.WhereFrom && !string.IsNullOrEmpty(DepartureAirportCode) && !string.IsNullOrEmpty(DepartureAirportName)) && DepartureAirport != null && DepartureAirport.IsDepartureAirportOnly)
				{
					Resources.SelectedAirportsCanNotBeSwitched.ToToast(ToastNotificationType.Info);
					return;
				}

				// With both airports chosen, the full name, code, name and Airport objects are all
				// swapped so the four stay in step.
				if (DepartureAirportFullName != Resources.WhereFrom && !string.IsNullOrEmpty(DepartureAirportCode) && !string.IsNullOrEmpty(DepartureAirportName))
				{
					if (ArrivalAirportFullName != Resources.WhereTo && !string.IsNullOrEmpty(ArrivalAirportCode) && !string.IsNullOrEmpty(ArrivalAirportName))
					{
						string fullNameForExchange = ArrivalAirportFullName;
						ArrivalAirportFullName = DepartureAirportFullName;
						DepartureAirportFullName = fullNameForExchange;

						string codeForExchange = DepartureAirportCode;
						DepartureAirportCode = ArrivalAirportCode;
						ArrivalAirportCode = codeForExchange;

						string nameForExchange = DepartureAirportName;
						DepartureAirportName = ArrivalAirportName;
						ArrivalAirportName = nameForExchange;

						var airportForExchange = DepartureAirport;
						DepartureAirport = ArrivalAirport;
						ArrivalAirport = airportForExchange;
					}
					else
					{
						// With only a departure chosen, it moves to arrival and departure returns
						// to its placeholder with empty code and name.
						ArrivalAirportFullName = DepartureAirportFullName;
						ArrivalAirportCode = DepartureAirportCode;
						ArrivalAirportName = DepartureAirportName;
						ArrivalAirportNameColor = Color.Black;

						DepartureAirportFullName = Resources.WhereFrom;
						DepartureAirportNameColor = inactiveFontColor;
						DepartureAirportCode = string.Empty;
						DepartureAirportName = string.Empty;

						var airportForOnlyExchange = DepartureAirport;
						DepartureAirport = ArrivalAirport;
						ArrivalAirport = airportForOnlyExchange;
					}
				}
				else if (ArrivalAirportFullName != Resources.WhereTo && !string.IsNullOrEmpty(ArrivalAirportCode) && !string.IsNullOrEmpty(ArrivalAirportName))
				{
					DepartureAirportFullName = ArrivalAirportFullName;
					DepartureAirportCode = ArrivalAirportCode;
					DepartureAirportName = ArrivalAirportName;
					DepartureAirportNameColor = Color.Black;

					ArrivalAirportFullName = Resources.WhereTo;
					ArrivalAirportCode = string.Empty;
					ArrivalAirportName = string.Empty;
					ArrivalAirportNameColor = inactiveFontColor;

					var airportForOnlyExchange = DepartureAirport;
					DepartureAirport = ArrivalAirport;
					ArrivalAirport = airportForOnlyExchange;
				}

				// The swap icon turns to 180 degrees and back to -180 over 250 ms on alternate
				// taps, with isRotate recording which way it last turned.
				if (!isRotate)
				{
					await Frame.RotateTo(180, 250);
					isRotate = true;
				}
				else
				{
					await Frame.RotateTo(-180, 250);
					isRotate = false;
				}
			}
			catch (Exception ex)
			{
				Utility.ErrorLog(ex, GetType().FullName + " . " + GetType().Name);
				return;
			}
		}
		#endregion
	}
}
