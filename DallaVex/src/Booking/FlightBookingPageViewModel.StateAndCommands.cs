/*
 * Declares the bindable state of the flight search form and a few small helpers. Every stored
 * property keeps a private field and announces its change through SetPropertyChanged. None of the
 * stored properties derives its value from another, so related values must each be set by whoever
 * changes them. Examples are an airport object and its code and name strings, a date and its long
 * text, and the trip type and its three flags. Exchange mode is read from the shared booking
 * selection, not kept in this class. The private helpers cover exchange setup, adult counting from
 * a member list and reading a deep link's trip type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Booking.Exchange;
using DallaVex.Shared;
using DallaVex.Shared.Models;
using Xamarin.Forms;

namespace DallaVex.Booking
{
	/// <summary>
	/// The part of FlightBookingPageViewModel that declares the bindable state and the commands the
	/// other parts fill in and use: airports, dates, trip type, class, passengers and the exchange
	/// context.
	/// </summary>
	public partial class FlightBookingPageViewModel : BaseViewModel
	{
		#region Declaration
		/// <summary>
		/// The airport and exchange services have no initializer here, so both are null until
		/// assigned.
		/// </summary>
		IAirportService _iAirportService;
		IExchangeService exchangeService;
		/// <summary>
		/// Holds an exchange initialize answer; it is null until assigned.
		/// </summary>
		ExchangeInitializeResponse exchangeInitializeResponse;
		/// <summary>
		/// Remembers the exchange type last passed to ConstructExchangeUI.
		/// </summary>
		ExchangeType exchangeTypeForDatePicker;
		SearchFlightDMPModel searchFlightDMPModel;
		bool isRotate;
		AvailableSeatResponse availableSeatResponse;
		/// <summary>
		/// Get-only and created once, so bindings always see the same collection;
		/// MemberCountChanged recounts adults from it.
		/// </summary>
		public ObservableCollection<MemberViewModel> MemberList { get; } = new ObservableCollection<MemberViewModel>();
		/// <summary>
		/// A public field with no change notice. CurrentPage returns it as is, so it is null until
		/// assigned.
		/// </summary>
		public FlightBookingPage flightBookingPage;

		/// <summary>
		/// todayDate and tommorowDate in the long form the date labels show.
		/// </summary>
		string todayDateLongDescription => todayDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
		/// <summary>
		/// Both long forms use Resources.Culture with the pattern weekday abbreviation, two-digit
		/// day, abbreviated month and four-digit year. This is the same pattern the exchange flight
		/// rows use for their dates.
		/// </summary>
		string tomorrowDateLongDescription => tommorowDate.ToString("ddd, dd MMM yyyy", Resources.Culture);

		/// <summary>
		/// The page this view model serves; navigation from the view model goes through its stack.
		/// </summary>
		public Page CurrentPage => flightBookingPage;

		/// <summary>
		/// Exchange mode lives in the shared selection, which the page sets before it builds this
		/// view model's state.
		/// </summary>
		public bool IsExchangeFlight => BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.IsExchangeFlight == true;
		#endregion

		#region Bindable properties
		Airport departureAirport;
		/// <summary>
		/// The Airport object is a separate field from the code, name, full name, English name and
		/// country strings below. Setting any one of them never updates the others.
		/// </summary>
		public Airport DepartureAirport
		{
			get => departureAirport;
			set => SetPropertyChanged(ref departureAirport, value, nameof(DepartureAirport));
		}
		Airport arrivalAirport;
		public Airport ArrivalAirport
		{
			get => arrivalAirport;
			set => SetPropertyChanged(ref arrivalAirport, value, nameof(ArrivalAirport));
		}
		string departureAirportCode;
		public string DepartureAirportCode
		{
			get => departureAirportCode;
			set => SetPropertyChanged(ref departureAirportCode, value, nameof(DepartureAirportCode));
		}
		string arrivalAirportCode;
		public string ArrivalAirportCode
		{
			get => arrivalAirportCode;
			set => SetPropertyChanged(ref arrivalAirportCode, value, nameof(ArrivalAirportCode));
		}
		string departureAirportName;
		public string DepartureAirportName
		{
			get => departureAirportName;
			set => SetPropertyChanged(ref departureAirportName, value, nameof(DepartureAirportName));
		}
		string arrivalAirportName;
		public string ArrivalAirportName
		{
			get => arrivalAirportName;
			set => SetPropertyChanged(ref arrivalAirportName, value, nameof(ArrivalAirportName));
		}
		string departureAirportFullName;
		public string DepartureAirportFullName
		{
			get => departureAirportFullName;
			set => SetPropertyChanged(ref departureAirportFullName, value, nameof(DepartureAirportFullName));
		}
		string arrivalAirportFullName;
		public string ArrivalAirportFullName
		{
			get => arrivalAirportFullName;
			set => SetPropertyChanged(ref arrivalAirportFullName, value, nameof(ArrivalAirportFullName));
		}
		string departureAirportNameEN;
		public string DepartureAirportNameEN
		{
			get => departureAirportNameEN;
			set => SetPropertyChanged(ref departureAirportNameEN, value, nameof(DepartureAirportNameEN));
		}
		string arrivalAirportNameEN;
		public string ArrivalAirportNameEN
		{
			get => arrivalAirportNameEN;
			set => SetPropertyChanged(ref arrivalAirportNameEN, value, nameof(ArrivalAirportNameEN));
		}
		string departureCountryCode;
		public string DepartureCountryCode
		{
			get => departureCountryCode;
			set => SetPropertyChanged(ref departureCountryCode, value, nameof(DepartureCountryCode));
		}
		string arrivalCountryCode;
		public string ArrivalCountryCode
		{
			get => arrivalCountryCode;
			set => SetPropertyChanged(ref arrivalCountryCode, value, nameof(ArrivalCountryCode));
		}
		/// <summary>
		/// Text colours of the airport labels, held apart from the airport values they colour.
		/// </summary>
		Color departureAirportCodeColor;
		public Color DepartureAirportCodeColor
		{
			get => departureAirportCodeColor;
			set => SetPropertyChanged(ref departureAirportCodeColor, value, nameof(DepartureAirportCodeColor));
		}
		Color departureAirportNameColor;
		public Color DepartureAirportNameColor
		{
			get => departureAirportNameColor;
			set => SetPropertyChanged(ref departureAirportNameColor, value, nameof(DepartureAirportNameColor));
		}
		Color arrivalAirportCodeColor;
		public Color ArrivalAirportCodeColor
		{
			get => arrivalAirportCodeColor;
			set => SetPropertyChanged(ref arrivalAirportCodeColor, value, nameof(ArrivalAirportCodeColor));
		}
		Color arrivalAirportNameColor;
		public Color ArrivalAirportNameColor
		{
			get => arrivalAirportNameColor;
			set => SetPropertyChanged(ref arrivalAirportNameColor, value, nameof(ArrivalAirportNameColor));
		}
		/// <summary>
		/// ArrivalDisable is only a stored flag; setting or clearing the arrival airport does not
		/// change it.
		/// </summary>
		bool arrivalDisable;
		public bool ArrivalDisable
		{
			get => arrivalDisable;
			set => SetPropertyChanged(ref arrivalDisable, value, nameof(ArrivalDisable));
		}
		DateTime departureDate;
		/// <summary>
		/// DepartureDate and ReturnDate hold the chosen days. The long, month-day and month strings
		/// below are separate display text and must be rewritten when a date changes.
		/// </summary>
		public DateTime DepartureDate
		{
			get => departureDate;
			set => SetPropertyChanged(ref departureDate, value, nameof(DepartureDate));
		}
		DateTime returnDate;
		public DateTime ReturnDate
		{
			get => returnDate;
			set => SetPropertyChanged(ref returnDate, value, nameof(ReturnDate));
		}
		string departureDateLong;
		public string DepartureDateLong
		{
			get => departureDateLong;
			set => SetPropertyChanged(ref departureDateLong, value, nameof(DepartureDateLong));
		}
		string returnDateLong;
		public string ReturnDateLong
		{
			get => returnDateLong;
			set => SetPropertyChanged(ref returnDateLong, value, nameof(ReturnDateLong));
		}
		string arrivalDateLong;
		public string ArrivalDateLong
		{
			get => arrivalDateLong;
			set => SetPropertyChanged(ref arrivalDateLong, value, nameof(ArrivalDateLong));
		}
		string departureMonthDay;
		/// <summary>
		/// Month-day and month parts are stored as their own strings. The month-day and long texts
		/// each have their own colour property as well.
		/// </summary>
		public string DepartureMonthDay
		{
			get => departureMonthDay;
			set => SetPropertyChanged(ref departureMonthDay, value, nameof(DepartureMonthDay));
		}
		string returnMonthDay;
		public string ReturnMonthDay
		{
			get => returnMonthDay;
			set => SetPropertyChanged(ref returnMonthDay, value, nameof(ReturnMonthDay));
		}
		string departureMonth;
		public string DepartureMonth
		{
			get => departureMonth;
			set => SetPropertyChanged(ref departureMonth, value, nameof(DepartureMonth));
		}
		string arrivalMonth;
		public string ArrivalMonth
		{
			get => arrivalMonth;
			set => SetPropertyChanged(ref arrivalMonth, value, nameof(ArrivalMonth));
		}
		Color departureDateLongColor;
		public Color DepartureDateLongColor
		{
			get => departureDateLongColor;
			set => SetPropertyChanged(ref departureDateLongColor, value, nameof(DepartureDateLongColor));
		}
		Color returnDateLongColor;
		public Color ReturnDateLongColor
		{
			get => returnDateLongColor;
			set => SetPropertyChanged(ref returnDateLongColor, value, nameof(ReturnDateLongColor));
		}
		Color departureMonthDayColor;
		public Color DepartureMonthDayColor
		{
			get => departureMonthDayColor;
			set => SetPropertyChanged(ref departureMonthDayColor, value, nameof(DepartureMonthDayColor));
		}
		Color returnMonthDayColor;
		public Color ReturnMonthDayColor
		{
			get => returnMonthDayColor;
			set => SetPropertyChanged(ref returnMonthDayColor, value, nameof(ReturnMonthDayColor));
		}
		/// <summary>
		/// Bounds for the date pickers. The return range is stored apart from the departure range,
		/// and nothing here keeps ReturnMinimumDate at or after DepartureDate.
		/// </summary>
		DateTime departureMinimumDate;
		public DateTime DepartureMinimumDate
		{
			get => departureMinimumDate;
			set => SetPropertyChanged(ref departureMinimumDate, value, nameof(DepartureMinimumDate));
		}
		DateTime departureMaximumDate;
		public DateTime DepartureMaximumDate
		{
			get => departureMaximumDate;
			set => SetPropertyChanged(ref departureMaximumDate, value, nameof(DepartureMaximumDate));
		}
		DateTime returnMinimumDate;
		public DateTime ReturnMinimumDate
		{
			get => returnMinimumDate;
			set => SetPropertyChanged(ref returnMinimumDate, value, nameof(ReturnMinimumDate));
		}
		DateTime returnMaximumDate;
		public DateTime ReturnMaximumDate
		{
			get => returnMaximumDate;
			set => SetPropertyChanged(ref returnMaximumDate, value, nameof(ReturnMaximumDate));
		}
		TripType tripType;
		/// <summary>
		/// TripType and the IsOneWay, IsRoundTrip and IsMultiCities flags are stored apart, and
		/// nothing here keeps them in step. A trip-type change needs all four set together so that
		/// exactly one flag is true.
		/// </summary>
		public TripType TripType
		{
			get => tripType;
			set => SetPropertyChanged(ref tripType, value, nameof(TripType));
		}
		TripTypeExch originalTripType4Xchange;
		/// <summary>
		/// A TripTypeExch value, a different enum from TripType, so the two cannot be assigned to
		/// each other without a conversion.
		/// </summary>
		public TripTypeExch OriginalTripType4Xchange
		{
			get => originalTripType4Xchange;
			set => SetPropertyChanged(ref originalTripType4Xchange, value, nameof(OriginalTripType4Xchange));
		}
		bool isOneWay;
		public bool IsOneWay
		{
			get => isOneWay;
			set => SetPropertyChanged(ref isOneWay, value, nameof(IsOneWay));
		}
		bool isRoundTrip;
		public bool IsRoundTrip
		{
			get => isRoundTrip;
			set => SetPropertyChanged(ref isRoundTrip, value, nameof(IsRoundTrip));
		}
		bool isMultiCities;
		public bool IsMultiCities
		{
			get => isMultiCities;
			set => SetPropertyChanged(ref isMultiCities, value, nameof(IsMultiCities));
		}
		bool fASingleArrow;
		/// <summary>
		/// FASingleArrow is one more stored flag beside the trip-type flags; nothing here ties it
		/// to TripType.
		/// </summary>
		public bool FASingleArrow
		{
			get => fASingleArrow;
			set => SetPropertyChanged(ref fASingleArrow, value, nameof(FASingleArrow));
		}
		Color oneWayLabelColor;
		/// <summary>
		/// One colour per trip-type label, stored apart from the flags, so a selected look must be
		/// set along with them.
		/// </summary>
		public Color OneWayLabelColor
		{
			get => oneWayLabelColor;
			set => SetPropertyChanged(ref oneWayLabelColor, value, nameof(OneWayLabelColor));
		}
		Color roundTripLabelColor;
		public Color RoundTripLabelColor
		{
			get => roundTripLabelColor;
			set => SetPropertyChanged(ref roundTripLabelColor, value, nameof(RoundTripLabelColor));
		}
		Color multiCityLabelColor;
		public Color MultiCityLabelColor
		{
			get => multiCityLabelColor;
			set => SetPropertyChanged(ref multiCityLabelColor, value, nameof(MultiCityLabelColor));
		}
		bool awardBooking;
		/// <summary>
		/// AwardBooking is a flag next to BookingClass. The class is a free string, not an enum, so
		/// any text is accepted.
		/// </summary>
		public bool AwardBooking
		{
			get => awardBooking;
			set => SetPropertyChanged(ref awardBooking, value, nameof(AwardBooking));
		}
		string bookingClass;
		public string BookingClass
		{
			get => bookingClass;
			set => SetPropertyChanged(ref bookingClass, value, nameof(BookingClass));
		}
		/// <summary>
		/// Each class choice has its own colour and font size, each set one by one.
		/// </summary>
		Color economyClassColor;
		public Color EconomyClassColor
		{
			get => economyClassColor;
			set => SetPropertyChanged(ref economyClassColor, value, nameof(EconomyClassColor));
		}
		Color businessClassColor;
		public Color BusinessClassColor
		{
			get => businessClassColor;
			set => SetPropertyChanged(ref businessClassColor, value, nameof(BusinessClassColor));
		}
		Color bothClassColor;
		public Color BothClassColor
		{
			get => bothClassColor;
			set => SetPropertyChanged(ref bothClassColor, value, nameof(BothClassColor));
		}
		double economyClassFontSize;
		public double EconomyClassFontSize
		{
			get => economyClassFontSize;
			set => SetPropertyChanged(ref economyClassFontSize, value, nameof(EconomyClassFontSize));
		}
		double businessClassFontSize;
		public double BusinessClassFontSize
		{
			get => businessClassFontSize;
			set => SetPropertyChanged(ref businessClassFontSize, value, nameof(BusinessClassFontSize));
		}
		double bothClassFontSize;
		public double BothClassFontSize
		{
			get => bothClassFontSize;
			set => SetPropertyChanged(ref bothClassFontSize, value, nameof(BothClassFontSize));
		}
		string passengers;
		/// <summary>
		/// Passengers and PassengerSelectionText are summary strings with no link to the counts
		/// below.
		/// </summary>
		public string Passengers
		{
			get => passengers;
			set => SetPropertyChanged(ref passengers, value, nameof(Passengers));
		}
		string passengerSelectionText;
		public string PassengerSelectionText
		{
			get => passengerSelectionText;
			set => SetPropertyChanged(ref passengerSelectionText, value, nameof(PassengerSelectionText));
		}
		/// <summary>
		/// NumberOfAdult and NumberOfAdultForPassengerSelection are two separate adult counts;
		/// MemberCountChanged writes the same total into both.
		/// </summary>
		public int NumberOfAdult
		{
			get => numberOfAdult;
			set => SetPropertyChanged(ref numberOfAdult, value, nameof(NumberOfAdult));
		}
		int numberOfChildren;
		/// <summary>
		/// NumberOfChildren and NumberOfChild are different fields, as are NumberOfInfant and
		/// NumberOfInfantForPassengerSelection. Changing one leaves its partner as it was.
		/// </summary>
		public int NumberOfChildren
		{
			get => numberOfChildren;
			set => SetPropertyChanged(ref numberOfChildren, value, nameof(NumberOfChildren));
		}
		int numberOfInfant;
		public int NumberOfInfant
		{
			get => numberOfInfant;
			set => SetPropertyChanged(ref numberOfInfant, value, nameof(NumberOfInfant));
		}
		int numberOfAdultForPassengerSelection;
		public int NumberOfAdultForPassengerSelection
		{
			get => numberOfAdultForPassengerSelection;
			set => SetPropertyChanged(ref numberOfAdultForPassengerSelection, value, nameof(NumberOfAdultForPassengerSelection));
		}
		int numberOfChild;
		public int NumberOfChild
		{
			get => numberOfChild;
			set => SetPropertyChanged(ref numberOfChild, value, nameof(NumberOfChild));
		}
		int numberOfInfantForPassengerSelection;
		public int NumberOfInfantForPassengerSelection
		{
			get => numberOfInfantForPassengerSelection;
			set => SetPropertyChanged(ref numberOfInfantForPassengerSelection, value, nameof(NumberOfInfantForPassengerSelection));
		}
		/// <summary>
		/// Text forms of the counts, set apart from the integers.
		/// </summary>
		string numberOfAdultText;
		public string NumberOfAdultText
		{
			get => numberOfAdultText;
			set => SetPropertyChanged(ref numberOfAdultText, value, nameof(NumberOfAdultText));
		}
		string numberOfChildText;
		public string NumberOfChildText
		{
			get => numberOfChildText;
			set => SetPropertyChanged(ref numberOfChildText, value, nameof(NumberOfChildText));
		}
		string numberOfInfantText;
		public string NumberOfInfantText
		{
			get => numberOfInfantText;
			set => SetPropertyChanged(ref numberOfInfantText, value, nameof(NumberOfInfantText));
		}
		int maximumNumberOfAdult;
		/// <summary>
		/// MaximumNumberOfAdult, MaximumNumberOfChild, MinimumNumberOfChild and
		/// MaximumNumberOfInfant are stored bounds. No setter here clamps a count to them, so
		/// whoever changes a count must check the bound.
		/// </summary>
		public int MaximumNumberOfAdult
		{
			get => maximumNumberOfAdult;
			set => SetPropertyChanged(ref maximumNumberOfAdult, value, nameof(MaximumNumberOfAdult));
		}
		int maximumNumberOfChild;
		public int MaximumNumberOfChild
		{
			get => maximumNumberOfChild;
			set => SetPropertyChanged(ref maximumNumberOfChild, value, nameof(MaximumNumberOfChild));
		}
		int minimumNumberOfChild;
		public int MinimumNumberOfChild
		{
			get => minimumNumberOfChild;
			set => SetPropertyChanged(ref minimumNumberOfChild, value, nameof(MinimumNumberOfChild));
		}
		int maximumNumberOfInfant;
		public int MaximumNumberOfInfant
		{
			get => maximumNumberOfInfant;
			set => SetPropertyChanged(ref maximumNumberOfInfant, value, nameof(MaximumNumberOfInfant));
		}
		Color addAdultTextColor;
		/// <summary>
		/// Colours of the add and minus controls for each passenger type, kept apart from the
		/// limits. Showing a control as disabled at a limit therefore means setting its colour as
		/// well.
		/// </summary>
		public Color AddAdultTextColor
		{
			get => addAdultTextColor;
			set => SetPropertyChanged(ref addAdultTextColor, value, nameof(AddAdultTextColor));
		}
		Color minusAdultTextColor;
		public Color MinusAdultTextColor
		{
			get => minusAdultTextColor;
			set => SetPropertyChanged(ref minusAdultTextColor, value, nameof(MinusAdultTextColor));
		}
		Color addChildTextColor;
		public Color AddChildTextColor
		{
			get => addChildTextColor;
			set => SetPropertyChanged(ref addChildTextColor, value, nameof(AddChildTextColor));
		}
		Color minusChildTextColor;
		public Color MinusChildTextColor
		{
			get => minusChildTextColor;
			set => SetPropertyChanged(ref minusChildTextColor, value, nameof(MinusChildTextColor));
		}
		Color addInfantTextColor;
		public Color AddInfantTextColor
		{
			get => addInfantTextColor;
			set => SetPropertyChanged(ref addInfantTextColor, value, nameof(AddInfantTextColor));
		}
		Color minusInfantTextColor;
		public Color MinusInfantTextColor
		{
			get => minusInfantTextColor;
			set => SetPropertyChanged(ref minusInfantTextColor, value, nameof(MinusInfantTextColor));
		}
		string promoCode;
		/// <summary>
		/// PromoCode and PromotionalArrivalAirportCode are independent strings; the second is not
		/// filled from ArrivalAirportCode here.
		/// </summary>
		public string PromoCode
		{
			get => promoCode;
			set => SetPropertyChanged(ref promoCode, value, nameof(PromoCode));
		}
		string promotionalArrivalAirportCode;
		public string PromotionalArrivalAirportCode
		{
			get => promotionalArrivalAirportCode;
			set => SetPropertyChanged(ref promotionalArrivalAirportCode, value, nameof(PromotionalArrivalAirportCode));
		}
		string findFlightsButtonText;
		/// <summary>
		/// Button, title and exchange toolbar texts, stored as given.
		/// </summary>
		public string FindFlightsButtonText
		{
			get => findFlightsButtonText;
			set => SetPropertyChanged(ref findFlightsButtonText, value, nameof(FindFlightsButtonText));
		}
		string bookAFlight;
		public string BookAFlight
		{
			get => bookAFlight;
			set => SetPropertyChanged(ref bookAFlight, value, nameof(BookAFlight));
		}
		string whatToXchangeToolBarText;
		public string WhatToXchangeToolBarText
		{
			get => whatToXchangeToolBarText;
			set => SetPropertyChanged(ref whatToXchangeToolBarText, value, nameof(WhatToXchangeToolBarText));
		}
		string messageDisplay;
		public string MessageDisplay
		{
			get => messageDisplay;
			set => SetPropertyChanged(ref messageDisplay, value, nameof(MessageDisplay));
		}
		bool isOriginAndDestinationSelected;
		/// <summary>
		/// IsOriginAndDestinationSelected is a stored flag, not computed from the airport fields.
		/// </summary>
		public bool IsOriginAndDestinationSelected
		{
			get => isOriginAndDestinationSelected;
			set => SetPropertyChanged(ref isOriginAndDestinationSelected, value, nameof(IsOriginAndDestinationSelected));
		}
		bool isVoiceSearchEnabled;
		public bool IsVoiceSearchEnabled
		{
			get => isVoiceSearchEnabled;
			set => SetPropertyChanged(ref isVoiceSearchEnabled, value, nameof(IsVoiceSearchEnabled));
		}
		bool isFromCheapestFares;
		/// <summary>
		/// Flags recording where the search came from: cheapest fares, a dynamic link or recent
		/// searches.
		/// </summary>
		public bool IsFromCheapestFares
		{
			get => isFromCheapestFares;
			set => SetPropertyChanged(ref isFromCheapestFares, value, nameof(IsFromCheapestFares));
		}
		bool isDynamicLink;
		public bool IsDynamicLink
		{
			get => isDynamicLink;
			set => SetPropertyChanged(ref isDynamicLink, value, nameof(IsDynamicLink));
		}
		bool isFlightInfoFromRecentSearched;
		public bool IsFlightInfoFromRecentSearched
		{
			get => isFlightInfoFromRecentSearched;
			set => SetPropertyChanged(ref isFlightInfoFromRecentSearched, value, nameof(IsFlightInfoFromRecentSearched));
		}
		bool isViewModelInitialed;
		/// <summary>
		/// IsViewModelInitialed is bindable, so a view can react when the form's setup is marked
		/// done.
		/// </summary>
		public bool IsViewModelInitialed
		{
			get => isViewModelInitialed;
			set => SetPropertyChanged(ref isViewModelInitialed, value, nameof(IsViewModelInitialed));
		}
		string pNR;
		/// <summary>
		/// PNR and LastName identify the booking being exchanged. They are the same pair the
		/// exchange flight list hands to FlightBookingPage.
		/// </summary>
		public string PNR
		{
			get => pNR;
			set => SetPropertyChanged(ref pNR, value, nameof(PNR));
		}
		string lastName;
		public string LastName
		{
			get => lastName;
			set => SetPropertyChanged(ref lastName, value, nameof(LastName));
		}
		ObservableCollection<ExchangeFlight> flightList;
		/// <summary>
		/// FlightList holds ExchangeFlight rows, the type the exchange flight list builds from
		/// itinerary segments.
		/// </summary>
		public ObservableCollection<ExchangeFlight> FlightList
		{
			get => flightList;
			set => SetPropertyChanged(ref flightList, value, nameof(FlightList));
		}
		ObservableCollection<TravelRestriction> travelSegmentInfo;
		/// <summary>
		/// TravelSegmentInfo holds TravelRestriction items next to the exchange flights.
		/// </summary>
		public ObservableCollection<TravelRestriction> TravelSegmentInfo
		{
			get => travelSegmentInfo;
			set => SetPropertyChanged(ref travelSegmentInfo, value, nameof(TravelSegmentInfo));
		}
		TripType prevTripType;
		/// <summary>
		/// The Prev properties keep a second copy of the search values. Being separate fields, they
		/// change only when assigned directly.
		/// </summary>
		public TripType PrevTripType
		{
			get => prevTripType;
			set => SetPropertyChanged(ref prevTripType, value, nameof(PrevTripType));
		}
		string prevDepartureAirport;
		/// <summary>
		/// The previous airports are plain code strings, unlike the Airport objects above.
		/// </summary>
		public string PrevDepartureAirport
		{
			get => prevDepartureAirport;
			set => SetPropertyChanged(ref prevDepartureAirport, value, nameof(PrevDepartureAirport));
		}
		string prevArrivalAirport;
		public string PrevArrivalAirport
		{
			get => prevArrivalAirport;
			set => SetPropertyChanged(ref prevArrivalAirport, value, nameof(PrevArrivalAirport));
		}
		/// <summary>
		/// Whether an exchange's airport differs from the one on the original booking.
		/// </summary>
		public bool HasChange { get; set; }
		/// <summary>
		/// HasChange above is a plain auto-property with no change notice, so bound views do not
		/// refresh when it is set.
		/// </summary>
		DateTime prevDepartureDate;
		public DateTime PrevDepartureDate
		{
			get => prevDepartureDate;
			set => SetPropertyChanged(ref prevDepartureDate, value, nameof(PrevDepartureDate));
		}
		DateTime prevReturnDate;
		public DateTime PrevReturnDate
		{
			get => prevReturnDate;
			set => SetPropertyChanged(ref prevReturnDate, value, nameof(PrevReturnDate));
		}
		CabinClassResponse prevBookingClass;
		/// <summary>
		/// PrevBookingClass is a CabinClassResponse while BookingClass is a string, so comparing
		/// them needs a conversion.
		/// </summary>
		public CabinClassResponse PrevBookingClass
		{
			get => prevBookingClass;
			set => SetPropertyChanged(ref prevBookingClass, value, nameof(PrevBookingClass));
		}
		string prevPromoCode;
		/// <summary>
		/// PrevPromoCode and PrevFareIn complete the saved copy, the latter as a ShowFareIn value.
		/// </summary>
		public string PrevPromoCode
		{
			get => prevPromoCode;
			set => SetPropertyChanged(ref prevPromoCode, value, nameof(PrevPromoCode));
		}
		ShowFareIn prevFareIn;
		public ShowFareIn PrevFareIn
		{
			get => prevFareIn;
			set => SetPropertyChanged(ref prevFareIn, value, nameof(PrevFareIn));
		}

		#endregion

		#region Commands
		/// <summary>
		/// Commands have private setters, so only this class can assign them, and each is null
		/// until assigned.
		/// </summary>
		public ICommand OnTripTypeCommand { get; private set; }
		public ICommand SearchAvailableFlightCommand { get; private set; }
		public ICommand CheapestFaresCommand { get; private set; }
		public ICommand PrepareExchangeCommand { get; private set; }
		public ICommand SaveRecentFlightCommand { get; private set; }
		public ICommand CacheBasicBookingInfoCommand { get; private set; }
		public ICommand ValidateBookingBasicInfoCommand { get; private set; }
		public ICommand SelectPassengerCommand { get; private set; }
		public ICommand BookingClassCommand { get; private set; }
		public ICommand MilesCheckedCommand { get; private set; }
		public ICommand OnDepartureAirportPickerButtonClickedCommand { get; private set; }
		public ICommand OnArrivalAirportPickerButtonClickedCommand { get; private set; }
		public ICommand OnRecentFlightCommand { get; private set; }
		public ICommand OnPromoCodeCommand { get; private set; }
		/// <summary>
		/// OnInitializeViewModel is a command too, so initialization can be started from a binding
		/// like any tap.
		/// </summary>
		public ICommand OnInitializeViewModel { get; private set; }
		public ICommand OnChooseWhatToExchangeCommand { get; private set; }
		public ICommand AirportExchangeCommand { get; private set; }
		/// <summary>
		/// Economy, business and both each have their own command beside the general
		/// BookingClassCommand.
		/// </summary>
		public ICommand EconomyBookingClassCommand { get; private set; }
		public ICommand BusinessBookingClassCommand { get; private set; }
		public ICommand BothBookingClassCommand { get; private set; }
		public ICommand OnGoToHomeCommand { get; private set; }
		public ICommand PassengerSelectionCommand { get; private set; }
		public ICommand AddPassengerCommand { get; private set; }
		public ICommand MinusPassengerCommand { get; private set; }
		#endregion

		#region Methods
		/// <summary>
		/// Builds the search form for the part of the booking being exchanged.
		/// </summary>
		private Task ConstructExchangeUI(ExchangeType exchangeType)
		{
			// The type is stored before the exchange setup starts, so it is already in place while
			// that setup runs.
			exchangeTypeForDatePicker = exchangeType;
			// The task is returned without awaiting, so callers must await it to see its
			// completion or errors.
			return InitializeExchangeAsync(exchangeType);
		}

		/// <summary>
		/// Passenger counts of a deep-link search follow its member list.
		/// </summary>
		private void MemberCountChanged(MemberViewModel member)
		{
			// Recounts from the whole list on each call. Adult entries with Count 2 and 1, plus a
			// child entry with Count 1, give 3 adults; child and infant counts are not touched.
			int adults = 0;
			foreach (var item in MemberList)
			{
				// Only entries typed Adult count, and a member's Count is added whole, so one
				// entry may stand for several people.
				if (item.BookingType == BookingType.Adult)
					adults += item.Count;
			}
			NumberOfAdult = adults;
			NumberOfAdultForPassengerSelection = adults;
		}

		/// <summary>
		/// Reads a deep link's trip type ("oneway", "roundtrip"/"return", "multicity"); anything
		/// else is a round trip.
		/// </summary>
		private TripType ConvertTripToToEnum(string tripType)
		{
			// Dashes and underscores are removed and case is folded first: "One-Way" and "one_way"
			// become "oneway", and "Multi-City" becomes "multicity". Null goes to the default.
			switch (tripType?.Replace("-", string.Empty).Replace("_", string.Empty).ToLowerInvariant())
			{
				case "oneway":
					return TripType.OneWay;
				case "multicity":
				case "multicities":
					return TripType.MultiCities;
				// Every other text, including "roundtrip" and "return", ends here as RoundTrip.
				default:
					return TripType.RoundTrip;
			}
		}
		#endregion
	}
}
