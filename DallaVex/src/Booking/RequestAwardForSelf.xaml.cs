/*
 * Code-behind for a page where a user builds an award or upgrade request: it sets platform flags
 * and wires the list-selection and office-field handlers in the constructor, and prepares the view
 * model once when the page first appears. Tap handlers restyle groups of labels or buttons and
 * store the chosen class, passenger type or trip type on the view model. Multi-city legs are added
 * and edited through a NextRequestAward page whose callback writes into the shared MultiCities
 * collection, with the FlightId counter giving legs increasing Ids. Date buttons hand the date
 * picking to the view model for the current platform.
 */
using DallaVex.Shared;
using DallaVex.Shared.UI.Templates;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;
using Airport = DallaVex.Shared.Airport;

namespace DallaVex.Booking
{
    public partial class RequestAwardForSelf : RequestAwardPageForSelfXaml
    {
        public RequestAwardForSelf ()
        {
			// InitializeComponent must run before the handlers below are attached, because they
			// use the named controls and ViewModel it sets up.
			InitializeComponent ();
            if (Device.RuntimePlatform == "iOS")
                this.IconImageSource = "book.png";

            // Exactly one of the two flags is set on Android or iOS, and neither is set on any
            // other platform.
            if (Device.RuntimePlatform == Device.Android)
            {
                ViewModel.IsPlatformAndroid = true;
            }
            else if(Device.RuntimePlatform == Device.iOS)
            {
                ViewModel.IsPlatformiOS = true;
            }
            // Tapping a leg opens it for editing; the selection is then cleared so tapping the
            // same row again raises ItemSelected again.
            MultiCitiesListView.ItemSelected += (source, args) =>
            {
                // Get pass if any item in order to initialize next page with selected data
                if (args.SelectedItem != null)
                {                    
                    EditSelectedFlight((args.SelectedItem as RequestAwardModelForSelf));
                    MultiCitiesListView.SelectedItem = null;
                }
            };

            xAirportOffice.Focused += async (sender, e) =>
            {
                // Unfocusing at once keeps the entry from taking text input, and lets the next tap
                // raise Focused again so it behaves like a button.
                xAirportOffice.Unfocus();
                var PopupDataPickerModelList = new System.Collections.Generic.List<PopupDataPickerModel>();
                // The picker is filled from the offices already loaded; if none are loaded, the
                // view model is prepared here and the offices it loads are listed.
                if (!(ViewModel?.AwardAirportOfficeList?.Count > 0))
                {
                   await ViewModel.PrepareRequestAwardViewModel();
                }
                // If preparation still leaves no offices, the popup below opens with an empty
                // list.
                if (ViewModel?.AwardAirportOfficeList?.Count > 0)
                {
                    PopupDataPickerModelList.AddRange(ViewModel.AwardAirportOfficeList.Select(item => new PopupDataPickerModel { Id = item.Id, Name = item.Name, Value = item.Value }));
                }
                {
                    // A null selection, as when the picker is closed without a choice, leaves the
                    // previously chosen office unchanged.
                    var popup = new PopupDataPickerPage(PopupDataPickerModelList, DallaVex.Shared.Resources.RequestAward, (SelectedItem) =>
                    {
                        if (SelectedItem != null)
                        {
                            ViewModel.RequestOffice = SelectedItem.Name;
                            // The office object is rebuilt from the picker item's Id, Value and
                            // Name rather than taken from AwardAirportOfficeList.
                            ViewModel.RequestAwardOfficeObj = new AwardAirportOffice() { Id = SelectedItem.Id, Value = SelectedItem.Value, Name = SelectedItem.Name};
                        }
                    })
                    {BarBackgroundColor = Color.White};


                    await PageService.GetPageServiceInstance.OnPushModalAsync(popup);
                }
            };
        }

        /// <summary>
        /// Exceptions from preparation, the resource lookups or the commands are logged here
        /// instead of escaping this async void override.
        /// </summary>
        protected override async void OnAppearing()
        {
            
            try
            {
                base.OnAppearing();

                if (!ViewModel.IsViewModelInitialed)
                {
                    // The flag is set before the await, so an OnAppearing that runs while
                    // preparation is still pending skips this block instead of preparing a second
                    // time.
                    ViewModel.IsViewModelInitialed = true;

                    await ViewModel.PrepareRequestAwardViewModel();

                    // The arrival and date fields start in the page resource "InactiveFontColor";
                    // the cast throws if that key is missing or not a Color, and the catch below
                    // logs it.
                    ViewModel.ArrivalAirportNameColor = (Color)Resources["InactiveFontColor"];
                    ViewModel.ArrivalAirportCodeColor = (Color)Resources["InactiveFontColor"];
                    ViewModel.ReturnDateLongColor = (Color)Resources["InactiveFontColor"];
                    ViewModel.ReturnMonthDayColor = (Color)Resources["InactiveFontColor"];
                    ViewModel.DepartureDateLongColor = (Color)Resources["InactiveFontColor"];
                    ViewModel.DepartureMonthDayColor = (Color)Resources["InactiveFontColor"];
                    ViewModel.OnInitializeViewModel.Execute(null);
                    var TapGestureRecognizer = new TapGestureRecognizer();
                    // The swap runs only when both airports are set; after exchanging the objects,
                    // the code, short name and full name strings are re-read from each so they
                    // match the swapped airports.
                    TapGestureRecognizer.Tapped += async(object source, EventArgs eventArgs) =>
                    {
                        if (ViewModel.DepartureAirport != null && ViewModel.ArrivalAirport != null)
                        {
                            // A temporary holds the departure airport so the two can be exchanged;
                            // with departure A and arrival B, departure becomes B and arrival
                            // becomes A.
                            var temp = ViewModel.DepartureAirport;
                            ViewModel.DepartureAirport = ViewModel.ArrivalAirport;
                            ViewModel.ArrivalAirport = temp;
                            ViewModel.DepartureAirportCode = ViewModel.DepartureAirport?.AirportCode;
                            ViewModel.DepartureAirportName = ViewModel.DepartureAirport?.AirportShortName;
                            ViewModel.DepartureAirportFullName = ViewModel.DepartureAirport?.AirportName;
                            ViewModel.ArrivalAirportCode = ViewModel.ArrivalAirport?.AirportCode;
                            ViewModel.ArrivalAirportName = ViewModel.ArrivalAirport?.AirportShortName;
                            ViewModel.ArrivalAirportFullName = ViewModel.ArrivalAirport?.AirportName;
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                // The logged location is the type's full name, a dot, then its short name, for
                // example "DallaVex.Booking.RequestAwardForSelf.RequestAwardForSelf".
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Selects an award ticket: this button gets the filled style and the upgrade button the
        /// outlined style, the class is reset to Economy, and the upgrade flags are cleared.
        /// </summary>
        private async void ToggledAwardTicketButtonClicked(object source, EventArgs args)
        {
            btnAwardTicket.BorderColor = Color.FromHex("#60AC5D");
            btnAwardTicket.TextColor = Color.FromHex("#FFFFFF");
            btnAwardTicket.BackgroundColor = Color.FromHex("#60AC5D");
            btnAwardTicket.FontSize = 12;
            btnAwardTicket.FontFamily = "RobotoBold";
            ViewModel.Bookingclass = BookingClass.Economy;
            btnUpgradeAward.FontSize = 10;
            btnUpgradeAward.FontAttributes = FontAttributes.None;
            btnUpgradeAward.BorderColor = Color.FromHex("#60AC5D");
            btnUpgradeAward.TextColor = Color.FromHex("#60AC5D");
            btnUpgradeAward.BackgroundColor = Color.FromHex("#FFFFFF");
            ViewModel.AwardTicketORUpdate = true;
            ViewModel.IsUpgradeMiles = false;
            ViewModel.AwardTicket = true;
        }

        /// <summary>
        /// Selects an upgrade: the styles are the mirror of the award ticket handler, the class
        /// becomes CloudeNine, and the trip is forced to one way with multi-city, round trip and
        /// the added-leg panel all turned off.
        /// </summary>
        private async void ToggledUpgradeAwardButtonClicked(object source, EventArgs args)
        {
            btnUpgradeAward.BorderColor = Color.FromHex("#60AC5D");
            btnUpgradeAward.TextColor = Color.FromHex("#FFFFFF");
            btnUpgradeAward.BackgroundColor = Color.FromHex("#60AC5D");
            btnUpgradeAward.FontSize = 12;
            btnUpgradeAward.FontFamily = "RobotoBold";
            btnAwardTicket.FontSize = 10;
            btnAwardTicket.FontAttributes = FontAttributes.None;
            btnAwardTicket.BorderColor = Color.FromHex("#60AC5D");
            btnAwardTicket.TextColor = Color.FromHex("#60AC5D");
            btnAwardTicket.BackgroundColor = Color.FromHex("#FFFFFF");
            ViewModel.AwardTicketORUpdate = false;
            ViewModel.IsUpgradeMiles = true;
            ViewModel.Bookingclass = BookingClass.CloudeNine;
            ViewModel.AwardTicket = false;
            lblCloudNine.TextColor = Color.FromHex("#212121");
            lblCloudNine.FontSize = 18;
            ViewModel.TripType = TripType.OneWay;
            ViewModel.MultiCityEnabled = false;
            ViewModel.IsRoundTrip = false;
            ViewModel.AddNewFlightInfo = false;
        }


        /// <summary>
        /// The three class labels act as one choice: the tapped one gets size 18 and the dark
        /// color, the other two size 16 and the unselected color. Here lblEconomy maps to Economy.
        /// </summary>
        private void Economy_Tapped(object sender, EventArgs args)
        {
            lblEconomy.TextColor = Color.FromHex("#212121");
            lblBoth.TextColor = Color.FromHex("#60000000");
            lblBusiness.TextColor = Color.FromHex("#60000000");
            lblEconomy.FontSize = 18;       
            lblBoth.FontSize = 16;
            lblBusiness.FontSize = 16;
            ViewModel.Bookingclass = BookingClass.Economy;
        }

        /// <summary>
        /// lblBusiness maps to Business.
        /// </summary>
        private void Business_Tapped(object sender, EventArgs args)
        {
            lblBusiness.TextColor = Color.FromHex("#212121");
            lblBoth.TextColor = Color.FromHex("#60000000");
            lblEconomy.TextColor = Color.FromHex("#60000000");
            lblEconomy.FontSize = 16;
            lblBoth.FontSize = 16;
            lblBusiness.FontSize = 18;
            ViewModel.Bookingclass = BookingClass.Business;
        }

        /// <summary>
        /// lblBoth maps to First, not to a combined class.
        /// </summary>
        private void First_Tapped(object sender, EventArgs args)
        {
            lblBoth.TextColor = Color.FromHex("#212121");
            lblBusiness.TextColor = Color.FromHex("#60000000");
            lblEconomy.TextColor = Color.FromHex("#60000000");
            lblEconomy.FontSize = 16;
            lblBoth.FontSize = 18;
            lblBusiness.FontSize = 16;
            ViewModel.Bookingclass = BookingClass.First;
        }


        /// <summary>
        /// The passenger type labels follow the same pattern as the class labels, with only the
        /// tapped type stored in PassengersTypes.
        /// </summary>
        private void Adult_Tapped(object sender, EventArgs args)
        {
            lblAdult.TextColor = Color.FromHex("#212121");
            lblInfant.TextColor = Color.FromHex("#60000000");
            lblChild.TextColor = Color.FromHex("#60000000");
            lblAdult.FontSize = 18;
            lblChild.FontSize = 16;
            lblInfant.FontSize = 16;
            ViewModel.PassengersTypes = PassengerType.Adult;
        }

        private void Infant_Tapped(object sender, EventArgs args)
        {
            lblInfant.TextColor = Color.FromHex("#212121");
            lblChild.TextColor = Color.FromHex("#60000000");
            lblAdult.TextColor = Color.FromHex("#60000000");
            lblAdult.FontSize = 16;
            lblChild.FontSize = 16;
            lblInfant.FontSize = 18;
            ViewModel.PassengersTypes = PassengerType.Infant;
        }

        private void Child_Tapped(object sender, EventArgs args)
        {
            lblChild.TextColor = Color.FromHex("#212121");
            lblInfant.TextColor = Color.FromHex("#60000000");
            lblAdult.TextColor = Color.FromHex("#60000000");
            lblAdult.FontSize = 16;
            lblChild.FontSize = 18;
            lblInfant.FontSize = 16;
            ViewModel.PassengersTypes = PassengerType.Child;
        }


        /// <summary>
        /// One way turns off the multi-city and round trip flags and hides the added-leg panel,
        /// though any legs already in MultiCities stay in the collection.
        /// </summary>
        private void OneWay_Tapped(object sender, EventArgs args)
        {
            lblOneWay.TextColor = Color.FromHex("#212121");
            lblMulticity.TextColor = Color.FromHex("#60000000");
            lblRoundTrip.TextColor = Color.FromHex("#60000000");
            lblOneWay.FontSize = 18;
            lblRoundTrip.FontSize = 16;
            lblMulticity.FontSize = 16;
            ViewModel.TripType = TripType.OneWay;
            ViewModel.MultiCityEnabled = false;
            ViewModel.IsRoundTrip = false;
            ViewModel.AddNewFlightInfo = false;
        }


        /// <summary>
        /// Round trip also turns multi-city off and hides the added-leg panel.
        /// </summary>
        private void RoundTrip_Tapped(object sender, EventArgs args)
        {
            ViewModel.IsRoundTrip = true;
            lblRoundTrip.TextColor = Color.FromHex("#212121");
            lblMulticity.TextColor = Color.FromHex("#60000000");
            lblOneWay.TextColor = Color.FromHex("#60000000");
            lblOneWay.FontSize = 16;
            lblMulticity.FontSize = 16;
            lblRoundTrip.FontSize = 18;
            ViewModel.TripType = TripType.RoundTrip;
            ViewModel.MultiCityEnabled = false;
            ViewModel.AddNewFlightInfo = false;
        }


        /// <summary>
        /// Multi-city shows the added-leg panel only when legs already exist; with an empty
        /// MultiCities it stays hidden until the first leg is added.
        /// </summary>
        private void Multicity_Tapped(object sender, EventArgs args)
        {
            lblMulticity.TextColor = Color.FromHex("#212121");
            lblRoundTrip.TextColor = Color.FromHex("#60000000");
            lblOneWay.TextColor = Color.FromHex("#60000000");
            lblOneWay.FontSize = 16;
            lblMulticity.FontSize = 18;
            lblRoundTrip.FontSize = 16;
            ViewModel.TripType = TripType.Multicity;
            ViewModel.MultiCityEnabled = true;
            ViewModel.IsRoundTrip = false;
            if (ViewModel.MultiCities.Count > 0)
            {
                ViewModel.AddNewFlightInfo = true;
            }
            else
            {
                ViewModel.AddNewFlightInfo = false;
            }
        }


        /// <summary>
        /// Runs the base initialization first, then the view model's PrepareViewModelCommand.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            ViewModel.PrepareViewModelCommand.Execute(null);
        }

        /// <summary>
        /// The IsBusy check and the Busy scope block a second tap while the picker is being pushed;
        /// the scope ends once the push has completed, so the callback below runs after busy has
        /// already been cleared.
        /// </summary>
        private async void AddAnotherFlightButton_Clicked(object sender, EventArgs e)
        {
            if (IsBusy)
            {
                return;
            }
            using (new BaseViewModel.Busy(ViewModel))
            {

                // With exactly six legs no picker opens; CanAddDestination is set to false and a
                // toast is shown.
                if (ViewModel.MultiCities?.Count == 6)
                {
                    ViewModel.CanAddDestination = false;
                    DallaVex.Shared.Resources.YouCanNotAddMoreThan6Destinations.ToToast();
                }
                else
                {
                    // The callback receives the chosen flight and hasTwoPage, which tells it
                    // whether one or two pages must be popped to return here.
                    NextRequestAward NextRequestAwardPage = new NextRequestAward(async (selectedFlight, hasTwoPage) =>
                    {
                        if (selectedFlight != null)
                        {
                            // The existing legs are copied into a temporary list, then MultiCities
                            // is replaced by a new collection holding the same items in the same
                            // order, so anything bound to the property receives a new instance.
                            var allCities = new System.Collections.ObjectModel.ObservableCollection<RequestAwardModelForSelf>();
                            if (ViewModel.MultiCities.Count >= 0)
                            {
                                foreach (var item in ViewModel.MultiCities)
                                {
                                    allCities.Add(item);
                                }
                                ViewModel.MultiCities = new System.Collections.ObjectModel.ObservableCollection<RequestAwardModelForSelf>();
                                foreach (var item in allCities)
                                {
                                    ViewModel.MultiCities.Add(item);
                                }
                            }

                            // FlightId++ gives this leg the current counter and then advances it,
                            // so with FlightId at 3 the leg gets Id 3 and the counter becomes 4;
                            // Ids therefore rise in insertion order, which EditSelectedFlight
                            // relies on.
                            RequestAwardModelForSelf newDestination = new RequestAwardModelForSelf { Id = ViewModel.FlightId++, 
                                                                                                     Departure = $"{selectedFlight.DepartureAirport?.AirportShortName} ({selectedFlight?.DepartureAirport?.AirportCode})",
                                                                                                     Arrival = $"{selectedFlight.ArrivalAirport?.AirportShortName} ({selectedFlight?.ArrivalAirport?.AirportCode})",
                                                                                                     DepartureDate = selectedFlight.DepartureDateTime.ToString("ddd, dd MMM yyyy", DallaVex.Shared.Resources.Culture),
                                                                                                     ArrivalAirport = selectedFlight.ArrivalAirport,
                                                                                                     DepartureAirport = selectedFlight.DepartureAirport,
                                                                                                     DepartureDateTime = selectedFlight.DepartureDateTime,
                                                                                                     FlightNumber = selectedFlight.FlightNumber
                            };

                            // A leg counts as a duplicate when its departure code, arrival code
                            // and formatted date string all match, so the same route on the same
                            // day is rejected whatever the flight number; on a duplicate the
                            // callback returns without popping the picker, and the Id already
                            // taken from FlightId stays used.
                            var checkIfDestinationExist = new System.Collections.Generic.List<RequestAwardModelForSelf>(ViewModel.MultiCities).Where(item => item.ArrivalAirport.AirportCode == newDestination.ArrivalAirport.AirportCode && item.DepartureAirport.AirportCode == newDestination.DepartureAirport.AirportCode && item.DepartureDate == newDestination.DepartureDate)?.FirstOrDefault();
                            if (checkIfDestinationExist == null)
                            {
                                ViewModel.MultiCities.Add(newDestination);
                            }
                            else
                            {
                                return;
                            }

                            // The newest leg becomes the current departure, arrival and date
                            // before the booking info is cached.
                            ViewModel.DepartureAirport = selectedFlight.DepartureAirport;
                            ViewModel.ArrivalAirport = selectedFlight.ArrivalAirport;
                            ViewModel.DepartureDate = selectedFlight.DepartureDateTime;

                            ViewModel.CacheBasicBookingInfo();

                            if (ViewModel.MultiCities.Count > 0)
                            {
                                ViewModel.AddNewFlightInfo = true;

                                // Each leg gets 90 units of height, so three legs give a request
                                // of 270.
                                AddFlightStackLayout.HeightRequest = 90 * ViewModel.MultiCities.Count;
                                ViewModel.CanContinue = true;
                                foreach (var of in ViewModel.MultiCities)
                                {
                                    // Every leg, old and new, is marked removable once any leg
                                    // exists.
                                    of.CanRemove = true;
                                }
                            }
                            // This leg's date becomes the minimum passed to the next picker opened
                            // by this handler, so a later leg cannot be set earlier than this one.
                            ViewModel.MinimumDepartureDate = selectedFlight.DepartureDateTime;
                            await PageService.GetPageServiceInstance.OnPopAsync();
                            if (hasTwoPage)
                            {
                                await PageService.GetPageServiceInstance.OnPopAsync();
                            }
                        }

                    }, ViewModel.MinimumDepartureDate, ViewModel.FlightNumber)
                    { BarBackgroundColor = Color.White };
                    await PageService.GetPageServiceInstance.OnPushAsync(NextRequestAwardPage);
                }
            }
        }

        /// <summary>
        /// Recomputes the leg panel height from the count it is given, using the same 90 per leg as
        /// when adding; a count of 2 gives 180.
        /// </summary>
        public void MulticityStackMinusTapped(int count)
        {
            AddFlightStackLayout.HeightRequest = 90 * count;
        }

        /// <summary>
        /// Finds the dates of the legs around the one being edited so the picker can limit its
        /// date. The previous date defaults to now and the next to DateTime.MinValue when there is
        /// no leg on that side.
        /// </summary>
        private async void EditSelectedFlight(RequestAwardModelForSelf selectedItem)
        {
            if (IsBusy)
            {
                return;
            }
            DateTime previousDestinationDate = DateTime.Now; 
            DateTime nextDestinationDate = DateTime.MinValue;
            var index = 0;

            if (ViewModel.MultiCities.Count >= 1)
            {
                // index becomes 1 whenever there is at least one leg, and is used only in the
                // check further down.
                index++;

                // The loop assumes legs are in ascending Id order: previous ends as the date of
                // the last leg with a smaller Id, and next is the first leg with a larger Id. With
                // Ids 1, 2, 3 and leg 2 edited, previous is leg 1's date and next is leg 3's.
                foreach (var destination in ViewModel.MultiCities)
                {
                    if (destination.Id < selectedItem.Id)
                        previousDestinationDate = destination.DepartureDateTime;
                    else if (destination.Id > selectedItem.Id)
                    {
                        nextDestinationDate = destination.DepartureDateTime;
                        break;
                    }
                }
            }
            using (new BaseViewModel.Busy(ViewModel))
            {
                NextRequestAward NextRequestAwardPage = new NextRequestAward(async (selectedFlight, hasTwoPage) =>
                {
                    if (selectedFlight != null)
                    {
                        // The picker is popped before the chosen leg is updated.
                        await PageService.GetPageServiceInstance.OnPopAsync();
                        foreach (var item in ViewModel.MultiCities)
                        {
                            // The leg is matched by Id, and each field is replaced only when the
                            // picker supplied it: a null airport or flight number, or a MinValue
                            // date, leaves the old value in place.
                            if (item.Id == selectedItem.Id)
                            {
                                if (selectedFlight.ArrivalAirport != null)
                                {
                                    item.ArrivalAirport = selectedFlight.ArrivalAirport;
                                    item.Arrival = $"{selectedFlight.ArrivalAirport?.AirportShortName} ({selectedFlight?.ArrivalAirport?.AirportCode})";
                                }
                                if (selectedFlight.DepartureAirport != null)
                                {
                                    item.DepartureAirport = selectedFlight.DepartureAirport;
                                    item.Departure = $"{selectedFlight.DepartureAirport?.AirportShortName} ({selectedFlight?.DepartureAirport?.AirportCode})";
                                }
                                if (selectedFlight.FlightNumber != null)
                                {
                                    item.FlightNumber = selectedFlight.FlightNumber;
                                }
                                if (selectedFlight.DepartureDateTime != DateTime.MinValue)
                                {
                                    // Edited legs use the "ddd, dd MMM yyyy" format of newly added
                                    // legs, so the duplicate check compares like strings.
                                    item.DepartureDate = selectedFlight.DepartureDateTime.ToString("ddd, dd MMM yyyy", DallaVex.Shared.Resources.Culture);
                                    item.DepartureDateTime = selectedFlight.DepartureDateTime;
                                    // Because index is 1 for any non-empty list, the minimum
                                    // departure date is moved only when exactly one leg exists.
                                    if (ViewModel.MultiCities.Count == index && ViewModel.MultiCities.Count == 1)
                                    {
                                        ViewModel.MinimumDepartureDate = selectedFlight.DepartureDateTime;
                                    }
                                }
                            }
                        }
                    }

                }, previousDestinationDate, nextDestinationDate, selectedItem.DepartureAirport.AirportName, selectedItem.ArrivalAirport.AirportName, selectedItem.DepartureDateTime, selectedItem.FlightNumber)
                { BarBackgroundColor = Color.White };
                await PageService.GetPageServiceInstance.OnPushAsync(NextRequestAwardPage);
            }
        }

        /// <summary>
        /// The return and departure buttons both call the same view model method for the platform;
        /// non-iOS platforms all take the Android path, and which date gets set is decided by the
        /// view model.
        /// </summary>
        private async void ReturnDateButton_Clicked(object source, EventArgs args)
        {
            try
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                   await ViewModel.GetFlightDateFromiOS();
                }
                else
                {
                    await ViewModel.GetFlightDateFromAndroid();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// This handler matches the return date handler, including its error logging.
        /// </summary>
        private async void DepartureDateButton_Clicked(object source, EventArgs args)
        {
            try
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                   await ViewModel.GetFlightDateFromiOS();
                }
                else
                {
                    await ViewModel.GetFlightDateFromAndroid();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
