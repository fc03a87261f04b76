/*
 * Lets the user build a multi-city trip of up to six legs, held in the view model's MultiCities
 * collection. Adding or editing a leg pushes a NextFlightPage and passes it a callback. The
 * callback pops the picker and writes the chosen airports and date into a Destination. Each leg is
 * matched by its multicityIdentifiers string, which is built from the two airport codes and the
 * departure time. Continue copies the legs into the global booking details as MultiCitySegments,
 * then runs the view model's travel-restriction step. Every handler returns at once while IsBusy
 * is set and does its work inside a BaseViewModel.Busy scope.
 */
namespace DallaVex.Booking
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Linq;
    using DallaVex.CheckIn;
    using DallaVex.Shared;
    using Xamarin.Forms;
    using Rg.Plugins.Popup.Extensions;
    using Plugin.Connectivity;
    #endregion

    public partial class MultiCitiesPage : MultiCitiesPageXaml
    {
        #region Constructors
        public MultiCitiesPage()
        {
            InitializeComponent();

            // Tapping a row opens the edit flow for that leg. The selection is then cleared so the
            // same row can be tapped again.
            MultiCitiesListView.ItemSelected += (source, args) => { if (args.SelectedItem != null) { EditSelectedFlight(args.SelectedItem as Destination); MultiCitiesListView.SelectedItem = null; } };

            this.Initialize();
        }

        #endregion

        #region Methods



        /// <summary>
        /// Runs the base setup first, then executes the view model's prepare command with no
        /// parameter. The constructor calls this after InitializeComponent and after wiring the
        /// list handler.
        /// </summary>
        protected override void Initialize()
        {

            base.Initialize();
            this.ViewModel.PrepareViewModelCommand.Execute(null);
        }
        #endregion
        #region Events


        /// <summary>
        /// Opens the picker for an existing leg, bounded by its neighbours' dates. Example: with
        /// legs on day 1, day 5 and day 9, choosing the day-5 leg gives min = day 1 and max = day
        /// 9. For the last leg, max stays DateTime.MinValue. With a single leg, min stays
        /// DateTime.Now.
        /// </summary>
        async void EditSelectedFlight(Destination selectedItem)
        {
            if (IsBusy)
            {
                return;

            }
            
            DateTime min = DateTime.Now, max = DateTime.MinValue;
            int indexOfFlight = 0;
            if (ViewModel.MultiCities.Count > 1)
            {

                Destination previousDestination = new Destination();
                bool foundInSecond = false;
                if (ViewModel.MultiCities.Count > 1)
                {
                    // This is a single pass. Legs before the selected one keep updating
                    // previousDestination. The selected leg fixes min from that predecessor. The
                    // very next leg sets max and clears the flag, and later legs only overwrite
                    // previousDestination, which is no longer read.
                    foreach (var item in ViewModel.MultiCities)
                    {
                        if (selectedItem.multicityIdentifiers != item.multicityIdentifiers && !foundInSecond)
                        {
                            previousDestination = item;
                        }
                        else if (selectedItem.multicityIdentifiers == item.multicityIdentifiers && !foundInSecond)
                        {
                            foundInSecond = true;
                            min = previousDestination.DepartureDateTime;
                        }
                        else if (foundInSecond)
                        {
                            foundInSecond = false;
                            max = item.DepartureDateTime;
                        }
                    }

                    // An earlier neighbour in the past is never used as the lower bound; the
                    // picker starts no earlier than now.
                    if (DateTime.Compare(min, DateTime.Now) < 0)
                    {
                        min = DateTime.Now;

                    }
                }
            }
            using (new BaseViewModel.Busy(this.ViewModel))
            {
                // The callback finds the edited leg by its identifier and updates only the
                // airports and date that the picker returned. The leg's multicityIdentifiers is
                // left as it is.
                var page = new NextFlightPage(async (Destination selectedFlight, bool hasTwoPage) =>
                {
                    if (selectedFlight != null)
                    {
                        await PageService.GetPageServiceInstance.OnPopAsync();
                        foreach (Destination v in ViewModel.MultiCities)
                        {
                            if (v.multicityIdentifiers == selectedItem.multicityIdentifiers)
                            {
                                if (selectedFlight.ArrivalAirport != null)
                                {

                                    v.ArrivalAirport = selectedFlight.ArrivalAirport;
                                    // Display text has the form "ShortName (CODE)". Departure
                                    // below uses the same format.
                                    v.Arrival = string.Format("{0} ({1})", selectedFlight.ArrivalAirport?.AirportShortName, selectedFlight?.ArrivalAirport?.AirportCode);
                                }
                                if (selectedFlight.DepartureAirport != null)
                                {

                                    v.DepartureAirport = selectedFlight.DepartureAirport;
                                    v.Departure = string.Format("{0} ({1})", selectedFlight.DepartureAirport?.AirportShortName, selectedFlight?.DepartureAirport?.AirportCode);
                                }


                                if (selectedFlight.DepartureDateTime != DateTime.MinValue)
                                {


                                    // The date is shown as "dd MMMM yyyy" in the resource culture.
                                    // When the Ethiopian calendar setting is on, this is replaced
                                    // by the Ethiopian date-only format.
                                    v.DepartureDate = selectedFlight.DepartureDateTime.ToString("dd MMMM yyyy", DallaVex.Shared.Resources.Culture);
                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar==true)
                                    {
                                        EthiopianCalendarFormatter fd = new EthiopianCalendarFormatter();
                                        v.DepartureDate = fd.FormatDate(selectedFlight.DepartureDateTime, EthiopianCalendarFormat.DateOnly);
                                    

                                      }
                                    v.DepartureDateTime = selectedFlight.DepartureDateTime;
                                    if (ViewModel.MultiCities.Count == indexOfFlight && ViewModel.MultiCities.Count == 1)
                                        this.ViewModel.MinimumDepartureDate = selectedFlight.DepartureDateTime;
                                }

                            }

                        }

                    }

                },_departureMinimumDate: min,_departureMaximumDate: max,selectedItem.DepartureAirport.AirportName, selectedItem.ArrivalAirport.AirportName,selectedItem.DepartureDateTime)
                { BarBackgroundColor = Color.White };

                await PageService.GetPageServiceInstance.OnPushAsync(page);
            }

        }
        #endregion

        /// <summary>
        /// Adds a new leg after the last one, once the user picks a flight on a pushed
        /// NextFlightPage.
        /// </summary>
        async void AddAnotherFlightButton_Clicked(object sender, System.EventArgs e)
        {
            if (IsBusy)
            {

                return;
            }
            using (new BaseViewModel.Busy(this.ViewModel))
            {
                // Six legs is the limit. At that count the add action is disabled and an error
                // toast is shown instead of opening the picker.
                if (ViewModel.MultiCities.Count == 6)
                {
                    ViewModel.CanAddDestination = false;
                    DallaVex.Shared.Resources.YouCanNotAddMoreThan6Destinations.ToToast(ToastNotificationType.Error);
                    return;
                }

                if (ViewModel.MultiCities.Count>0)
                {
                    // Raises MinimumDepartureDate to the latest departure among the existing legs,
                    // so the picker cannot offer a date before the trip's latest leg.
                    foreach (var it in ViewModel.MultiCities)
                    {
                        if(DateTime.Compare(it.DepartureDateTime,ViewModel.MinimumDepartureDate)>0)
                            this.ViewModel.MinimumDepartureDate = it.DepartureDateTime;
                    }
                }

                var page = new NextFlightPage(async (Destination selectedFlight, bool
                    hasTwoPage) =>
                {
                    if (selectedFlight != null)
                    {
                        // The legs are copied into a new ObservableCollection, replacing the view
                        // model's instance with one that holds the same legs in the same order.
                        var flightIds = new ObservableCollection<Destination>();

                        foreach (var id in ViewModel.MultiCities)
                        {
                            flightIds.Add(id);
                        }

                        this.ViewModel.MultiCities = new ObservableCollection<Destination>();
                        foreach (var id in flightIds)
                            this.ViewModel.MultiCities.Add(id);

                        // The identifier uses the departure time marked as UTC, or the current UTC
                        // time when the picker returned DateTime.MinValue.
                        DateTime departureDateTime = selectedFlight?.DepartureDateTime != null && selectedFlight?.DepartureDateTime != DateTime.MinValue ? 
                                                    DateTime.SpecifyKind(selectedFlight.DepartureDateTime, DateTimeKind.Utc) : DateTime.UtcNow;
                        Destination newDestination = new Destination()
                        {
                            Id = ViewModel.FlightId++,
                            Departure = string.Format("{0} ({1})", selectedFlight.DepartureAirport?.AirportShortName, selectedFlight?.DepartureAirport?.AirportCode),
                            Arrival = string.Format("{0} ({1})", selectedFlight.ArrivalAirport?.AirportShortName, selectedFlight?.ArrivalAirport?.AirportCode),
                            DepartureDate = selectedFlight.DepartureDateTime.ToString("dd MMMM yyyy", DallaVex.Shared.Resources.Culture),
                            ArrivalAirport = selectedFlight.ArrivalAirport,
                            DepartureAirport = selectedFlight.DepartureAirport,
                            DepartureDateTime = selectedFlight.DepartureDateTime,
                            multicityIdentifiers = $"{(selectedFlight?.DepartureAirport?.AirportCode != null ? selectedFlight.DepartureAirport.AirportCode : null)}-{(selectedFlight?.ArrivalAirport?.AirportCode != null ? selectedFlight.ArrivalAirport.AirportCode : null)}-{departureDateTime.ToString("yyyy/MM/dd-H:mm:ss", CultureInfo.InvariantCulture)}"
                        };
                       
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar == true)
                        {
                            EthiopianCalendarFormatter fd = new EthiopianCalendarFormatter();
                            newDestination.DepartureDate = fd.FormatDate(selectedFlight.DepartureDateTime, EthiopianCalendarFormat.DateOnly);
                        }
                        // A leg with the same departure code, arrival code and formatted date
                        // string counts as a duplicate. It is ignored: the handler returns before
                        // the picker pages are popped.
                        var dep = new List<Destination>(ViewModel.MultiCities)
                                                .Where(item => item.ArrivalAirport.AirportCode == newDestination.ArrivalAirport.AirportCode &&
                                                item.DepartureAirport.AirportCode == newDestination.DepartureAirport.AirportCode &&
                                                item.DepartureDate == newDestination.DepartureDate)?.FirstOrDefault();
                        if (dep == null)
                        {
                            if (ViewModel.MultiCities.Count > 0)
                            {
                                var lastItem = ViewModel.MultiCities.LastOrDefault();
                                // A new leg earlier than the current last leg is rejected with an
                                // error toast, which keeps the legs in departure order.
                                if (DateTime.Compare(newDestination.DepartureDateTime, lastItem.DepartureDateTime) < 0)
                                {
                                    DallaVex.Shared.Resources.InvalidDateSelected.ToToast(ToastNotificationType.Error);
                                    return;
                                }


                                ViewModel.MultiCities.Add(newDestination);
                            }
                            else
                            {
                                ViewModel.MultiCities.Add(newDestination);
                            }
                        }
                        else
                        {
                            return;
                        }



                        // Continuing and removing legs need at least two legs. With one leg, both
                        // are turned off, so the only leg cannot be removed.
                        if (ViewModel.MultiCities.Count > 1)
                        {
                            ViewModel.CanContinue = true;
                            foreach (var item in ViewModel.MultiCities)
                            {
                                item.CanRemove = true;
                            }
                        }
                        else
                        {
                            ViewModel.CanContinue = false;
                            if (ViewModel.MultiCities.Count > 0)
                            {
                                foreach (var item in ViewModel.MultiCities)
                                {
                                    item.CanRemove = false;
                                }
                            }
                        }

                        // The next add starts from this leg's date. The picker is popped, plus one
                        // more page when the callback reports that two were pushed.
                        this.ViewModel.MinimumDepartureDate = selectedFlight.DepartureDateTime;
                        await PageService.GetPageServiceInstance.OnPopAsync();
                        if (hasTwoPage)
                            await PageService.GetPageServiceInstance.OnPopAsync();
                    }
                }, _departureMinimumDate: (ViewModel.MinimumDepartureDate))
                {
                    BarBackgroundColor = Color.White
                };

                await PageService.GetPageServiceInstance.OnPushAsync(page);
            }
        }

        /// <summary>
        /// Sends the legs on to the next step. It stops with a network message when there is no
        /// connection.
        /// </summary>
        async void ContinueButton_Clicked(object sender, System.EventArgs e)
        {
            if (IsBusy)
            {
                return;
            }

            using (new BaseViewModel.Busy(this.ViewModel))
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                // Both global lists are replaced with empty ones before the rebuild, so segments
                // or flights from an earlier search never carry over.
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments = new List<MultiCitySegment>();
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList = new List<BrandedResultsItineraryPart>();
                if (ViewModel.MultiCities != null)
                {
                    foreach (var multiCityItem in ViewModel.MultiCities)
                    {
                        if (multiCityItem != null)
                        {
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments.Add(new MultiCitySegment
                            {
                                DepartureAirport = multiCityItem.DepartureAirport,
                                ArrivalAirport = multiCityItem.ArrivalAirport,
                                DepartureDate = (multiCityItem?.DepartureDateTime!=null && multiCityItem?.DepartureDateTime!=DateTime.MinValue)? DateTime.SpecifyKind(multiCityItem.DepartureDateTime,DateTimeKind.Utc) : DateTime.UtcNow,
                                Id = multiCityItem.multicityIdentifiers
                            });
                        }
                    }
                    // The segment count is saved to settings only when MultiCities is not null.
                    Settings.Current.NumberOfMulticitySegments = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments.Count;
                }

                await ViewModel.TravelRestriction();
            }
        }
    }
}
