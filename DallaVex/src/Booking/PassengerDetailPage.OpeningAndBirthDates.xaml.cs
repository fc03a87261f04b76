using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The constructors the passenger list and a payment link from the web open the page with,
    /// the departure-based birth-date limits, the day/month/year
    /// lists, the recent-profile check and the handlers InitializePassengerDetialPage wires (each
    /// hands on to the matching handler of the other parts).
    /// </summary>
    public partial class PassengerDetailPage : PassengerDetailPageXaml
    {
        List<string> actionList = new List<string>();
        List<string> years = new List<string>();
        List<string> days = new List<string>();

        /// <summary>
        /// Opened from the passenger list: the form starts from the given view model (a passenger
        /// already entered when isExistedPassenger) and hands the submitted one to the callback.
        /// </summary>
        public PassengerDetailPage(PassengerDetailsViewModel passengerDetailsViewModel, bool isExistedPassenger, Action<PassengerDetailsViewModel> onPassengerDetailsSubmit) : this()
        {
            InitializeDate();
            ViewModel.OnPassengerDetailsSubmit = onPassengerDetailsSubmit;
            if (passengerDetailsViewModel != null)
            {
                ViewModel.PassengerType = passengerDetailsViewModel.PassengerType;
                ViewModel.IsThisTheFirstPassenger = passengerDetailsViewModel.IsThisTheFirstPassenger;
                ViewModel.IsPassengerAdult = passengerDetailsViewModel.IsPassengerAdult;
                ViewModel.IsPassengerChild = passengerDetailsViewModel.IsPassengerChild;
                ViewModel.IsPassengerInfant = passengerDetailsViewModel.IsPassengerInfant;
                ViewModel.PassengerId = passengerDetailsViewModel.PassengerId;
            }
            InitializePassengerDetialPage(passengerDetailsViewModel, isExistedPassenger);
        }

        /// <summary>
        /// Opened from a payment link from the web (Home): when isFromDynamicLink, the booking is
        /// first set up from the latest price breakdown, then the form starts.
        /// </summary>
        public PassengerDetailPage(PassengerDetailsViewModel passengerDetailsViewModel, bool isExistedPassenger, bool isFromDynamicLink, SelectFlightResponse selectFlightResponse) : this()
        {
            InitializeDate();
            if (isFromDynamicLink)
                GetLatestPriceBreakdown(selectFlightResponse);
            // Opened from the flight selected (no view model): the travellers searched for are
            // listed and the first one is loaded for entry (which initializes the page once; each
            // initialization adds the field handlers again).
            if (passengerDetailsViewModel != null)
                InitializePassengerDetialPage(passengerDetailsViewModel, isExistedPassenger);
            else
            {
                var details = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;
                var _ = StartFirstPassenger(Enumerable.Repeat("Adult", details.NumberOfAdult).Concat(Enumerable.Repeat("Child", details.NumberOfChildren)).Concat(Enumerable.Repeat("Infant", details.NumberOfInfant))
                    .Select((type, i) => new PassengerPartialInfo(type, null, false, i == 0, true)).ToList());
            }
        }

        /// <summary>
        /// The first traveller is loaded as Continue loads the next one: the form, then its lists
        /// (titles, phone codes, programmes, requests) and the years its type allows.
        /// </summary>
        async Task StartFirstPassenger(List<PassengerPartialInfo> passengers)
        {
            await PopulateFirstPaxInfo(passengers);
            await ViewModel.PreparePassengerDetail();
            await SetYearBasedPaxType();
        }

        /// <summary>
        /// The first departure of the trip (the first leg for multi-city), as UTC.
        /// </summary>
        DateTime departureDate
        {
            get
            {
                var details = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails;
                var date = details?.TripType == TripType.MultiCities
                    ? details.MultiCitySegments?.FirstOrDefault()?.DepartureDate ?? DateTime.MinValue
                    : details?.DepartureDate ?? DateTime.MinValue;
                return DateTime.SpecifyKind(date != DateTime.MinValue ? date : DateTime.UtcNow, DateTimeKind.Utc);
            }
        }

        DateTime InfantDateTime => departureDate.AddYears(-1).AddMonths(-11).AddDays(-30);
        DateTime childDateTime => departureDate.AddYears(-11).AddMonths(-11).AddDays(-30);
        DateTime adultDateTime => departureDate.AddYears(-12);

        /// <summary>
        /// Earliest and latest birth date for the passenger type: infants under 2 on departure,
        /// children 2 to 11, adults 12 and over.
        /// </summary>
        (DateTime Min, DateTime Max) BirthDateRange(DateTime infantDateTime, DateTime childDate, DateTime adultDate, DateTime departure)
        {
            if (ViewModel.IsPassengerInfant)
                return (infantDateTime.Date, DateTime.Today);
            if (ViewModel.IsPassengerChild)
                return (childDate.Date, departure.AddYears(-2).Date);
            return (adultDate.AddYears(-100).Date, adultDate.Date);
        }

        public List<string> GenerateYears()
        {
            return GenerateYears(InfantDateTime, childDateTime, adultDateTime, departureDate);
        }

        /// <summary>
        /// The month names (ViewModel.monthLists) that hold at least one allowed birth date in the
        /// chosen year; every month while no year is chosen.
        /// </summary>
        public List<string> GenerateMonths(DateTime infantDateTime, DateTime childDate, DateTime adultDate, DateTime departure)
        {
            var months = new List<string>();
            try
            {
                var monthList = ViewModel.monthLists ?? new List<MonthList>();
                int year;
                if (Settings.Current.ShowDateTimeInEthiopianCalendar || !int.TryParse(ViewModel.Year, out year))
                    return monthList.Select(m => m.MonthName).ToList();
                var range = BirthDateRange(infantDateTime, childDate, adultDate, departure);
                foreach (var month in monthList)
                {
                    var first = new DateTime(year, MonthNumber(month), 1);
                    var last = first.AddMonths(1).AddDays(-1);
                    if (last >= range.Min && first <= range.Max)
                        months.Add(month.MonthName);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + ".GenerateMonths");
            }
            return months;
        }

        /// <summary>
        /// The month's number in the year: the Gregorian months of monthLists carry only their
        /// English name (MonthEN), the Ethiopian ones their Value.
        /// </summary>
        static int MonthNumber(MonthList month)
        {
            return Settings.Current.ShowDateTimeInEthiopianCalendar ? month.Value : DateTime.ParseExact(month.MonthEN, "MMMM", System.Globalization.CultureInfo.InvariantCulture).Month;
        }

        /// <summary>
        /// The allowed days of the chosen month and year; 1 to 31 while either is missing.
        /// </summary>
        public List<string> GenerateDays(DateTime infantDateTime, DateTime childDate, DateTime adultDate, DateTime departure)
        {
            var dayList = new List<string>();
            try
            {
                int year;
                var month = ViewModel.monthObj != null ? MonthNumber(ViewModel.monthObj) : 0;
                if (Settings.Current.ShowDateTimeInEthiopianCalendar || !int.TryParse(ViewModel.Year, out year) || month < 1 || month > 12)
                    return Enumerable.Range(1, Settings.Current.ShowDateTimeInEthiopianCalendar ? 30 : 31).Select(d => d.ToString()).ToList();
                var range = BirthDateRange(infantDateTime, childDate, adultDate, departure);
                for (int day = 1; day <= DateTime.DaysInMonth(year, month); day++)
                {
                    var date = new DateTime(year, month, day);
                    if (date >= range.Min && date <= range.Max)
                        dayList.Add(day.ToString());
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + ".GenerateDays");
            }
            return dayList;
        }

        /// <summary>
        /// A year already chosen that the passenger type no longer allows is cleared.
        /// </summary>
        async Task SetYearBasedPaxType()
        {
            years = GenerateYears();
            if (!string.IsNullOrEmpty(ViewModel.Year) && !years.Contains(ViewModel.Year))
                ViewModel.Year = null;
            await Task.CompletedTask;
        }

        /// <summary>
        /// "Select from existing profile" is offered only when a profile of this passenger type is
        /// kept on the device.
        /// </summary>
        async Task CheckRecentProfile(string passengerType)
        {
            try
            {
                IRecentProfile recentProfiles = new RecentProfile();
                var profiles = await recentProfiles.GetRecentProfileAsync();
                // Profiles are kept by type code (ADT, CHD, INF); the passenger's type is its name.
                var code = passengerType == "Adult" ? "ADT" : passengerType == "Child" ? "CHD" : "INF";
                SelectFromExistingProfileGrid.IsVisible = profiles != null && profiles.Any(p => p != null
                    && (string.IsNullOrEmpty(passengerType) || string.Equals(p.PassengerType, code, StringComparison.OrdinalIgnoreCase)));
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + ".CheckRecentProfile");
            }
        }

        void DateOfBirthChanged(DateTime date)
        {
            ViewModel.DateOfBirthDate = date;
            ViewModel.Year = date.Year.ToString();
            ViewModel.monthObj = ViewModel.monthLists?.FirstOrDefault(m => MonthNumber(m) == date.Month);
            ViewModel.Month = ViewModel.monthObj?.MonthName;
            ViewModel.Day = date.Day.ToString();
        }

        async void ScrollIntoView(object sender)
        {
            if (sender is Element element)
                await PassengerDetailsScrollView.ScrollToAsync(element, ScrollToPosition.Center, true);
        }

        // The floating captions are run by the constructor's handlers; these bring the entry into
        // view on focus and trim what was typed on leaving it (the setters validate).
        void EtryFirstName_Focused(object sender, FocusEventArgs e) => ScrollIntoView(sender);
        void EtryFirstName_Unfocused(object sender, FocusEventArgs e) => ViewModel.FirstName = ViewModel.FirstName?.Trim();
        void EtrLastName_Focused(object sender, FocusEventArgs e) => ScrollIntoView(sender);
        void EtrLastName_Unfocused(object sender, FocusEventArgs e) => ViewModel.LastName = ViewModel.LastName?.Trim();
        void EtrMiddleName_Focused(object sender, FocusEventArgs e) => ScrollIntoView(sender);
        void EtrMiddleName_Unfocused(object sender, FocusEventArgs e) => ViewModel.MiddleName = ViewModel.MiddleName?.Trim();
        void EtyFrequentFlyerNumber_Focused(object sender, FocusEventArgs e) => ScrollIntoView(sender);
        void EtyFrequentFlyerNumber_Unfocused(object sender, FocusEventArgs e) => ViewModel.FrequentFlyerNumber = ViewModel.FrequentFlyerNumber?.Trim();
        void EtyEmailOPtional_Focused(object sender, FocusEventArgs e) => ScrollIntoView(sender);
        void EtyEmailOPtional_Unfocused(object sender, FocusEventArgs e) => ViewModel.Email = ViewModel.Email?.Trim();
        void EtyPhonenumberOPtional_Focused(object sender, FocusEventArgs e) => ScrollIntoView(sender);
        void EtyPhonenumberOPtional_Unfocused(object sender, FocusEventArgs e) => ViewModel.PhoneNumber = ViewModel.PhoneNumber?.Trim();

        void EntTitle_Focused(object sender, FocusEventArgs e) => Title_Focused(sender, e);

        // A title shown by the title entry's chooser (Mr, Mrs, Ms) tapped.
        void TitleLabel_Tapped(object sender, EventArgs e)
        {
            var title = ViewModel.TitleList?.FirstOrDefault(t => t.Name == (sender as Label)?.Text);
            if (title == null)
                return;
            ViewModel.TitleObj = new Title { Id = title.Id, Name = title.Name, Value = title.Value };
            ViewModel.Title = title.Name;
            MoreTitleGrid.IsVisible = false;
        }
        void EtyFrequentFlyerProgram_Focused(object sender, FocusEventArgs e) => FrequentFlyerPrgram_Focused(sender, e);
        void EtyCountryCode_Focused(object sender, FocusEventArgs e) => CountryCode_Focused(sender, e);
        void EtyCountryCodeOPtional_Focused(object sender, FocusEventArgs e) => OCountryCode_Focused(sender, e);
        void EtyMealRequest_Focused(object sender, FocusEventArgs e) => MealRequest_Focused(sender, e);
        void EtySpecialRequest_Focused(object sender, FocusEventArgs e) => SpecialServiceRequest_Focused(sender, e);

        // OnAppearing presets the picker to its minimum date, on each appearance: that is no pick of the user.
        void DateOfBirthPicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            if (!isOnPageLoad)
                DateOfBirthChanged(e.NewDate);
        }
        void DtpkDateOfBirth_Unfocused(object sender, FocusEventArgs e)
        {
            if (ViewModel.DateOfBirthDate == DateTime.MinValue)
                DateOfBirthChanged(dtpkDateOfBirth.Date);
        }

        void TitleErrorGrid_Tapped(object sender, EventArgs e) => eTitle_Focused(sender, e);
        void FirstNameErrorGrid_Tapped(object sender, EventArgs e) => FirstName_Focused(sender, e);
        void LastNameErrorGrid_Tapped(object sender, EventArgs e) => LastName_Focused(sender, e);
        void MiddleNameErrorGrid_Tapped(object sender, EventArgs e) => MiddleName_Focused(sender, e);
        void EmailErrorGrid_Tapped(object sender, EventArgs e) => Email_Focused(sender, e);
        void PhoneNumberErrorGrid_Tapped(object sender, EventArgs e) => PhoneNumber_Focused(sender, e);
        void OptionalPhoneNumberErrorGrid_Tapped(object sender, EventArgs e) => OPhoneNumber_Focused(sender, e);
        void FrequentFlyerNumberGrid_Tapped(object sender, EventArgs e) => FrequentFlyerNumber_Focused(sender, e);

        void EntryDay_Focused(object sender, FocusEventArgs e) => Day_Focused(sender, e);
        void EntryMonth_Focused(object sender, FocusEventArgs e) => OnEnterDayCommand();
        void EntryYear_Focused(object sender, FocusEventArgs e) => OnEnterYearCommand();
        void IOSEntryDay_Focused(object sender, FocusEventArgs e) => OnSelectDayCommand();
        void IOSEntryMonth_Focused(object sender, FocusEventArgs e) => OnSelectMonthCommand();
        void IOSEntryYear_Focused(object sender, FocusEventArgs e) => OnSelectYearCommand();
    }
}
