using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;
using Xamarin.Forms;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Check-in: find the booking by PNR and last name, pick the passenger, pass the hazardous
    /// materials notice, check in, get the boarding pass, through the app's own pages and view
    /// models against the backend stand-in in-process; a wrong PNR shows the app's message.
    /// </summary>
    public class CheckInTests
    {
        static CheckInTests()
        {
            Forms.Init(null, null);
            // The phone's providers (DallaVex.Droid registers them); toasts are recorded.
            DependencyService.Register<IAnalytics, DallaVex.Droid.Providers.AnalyticsAndroid>();
            DependencyService.RegisterSingleton<IToastNotifier>(Toasts);
        }

        static readonly ToastRecorder Toasts = new ToastRecorder();

        static Backend.Booking Booked(string lastName, string passport = "EP1234567")
        {
            var day = DateTime.Today.AddDays(1).AddHours(9);
            // Check-in takes a booking reference of letters only (the app's rule).
            var booking = new Backend.Booking { Pnr = Backend.Store.NewCode(6, "ABCDEFGHJKLMNPQRSTUVWXYZ"), Status = "CONFIRMED", Ticketed = true, Fare = 300, Tax = 45 };
            booking.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "NBO", FlightNumber = 306, Departure = day, Arrival = day.AddHours(2) });
            booking.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-1", Title = "Ms", FirstName = "Hana", LastName = lastName, TicketNumber = "0712345678901", DocumentNumber = passport, Nationality = "ET" });
            Backend.Store.Bookings[booking.Pnr] = booking;
            return booking;
        }

        [Fact]
        public async Task Booking_found_by_PNR_and_last_name_is_checked_in_and_its_boarding_pass_issued()
        {
            using (TestBackend.Start())
            using (var navigation = new Navigation())
            {
                // App.xaml gives the app's colours on the phone.
                Application.Current = new Application();
                Application.Current.Resources["etColor"] = Color.FromHex("#2E7D32");
                var booking = Booked("Girma");

                var passengers = await ToPassengerDetails(navigation, booking);
                passengers.FindByName<Button>("btnCheckIn").SendClicked();

                await TestBackend.Until(() => navigation.Last<BoardingPassPage>() != null);
                var boardingPassPage = navigation.Last<BoardingPassPage>();
                Assert.NotNull(boardingPassPage);
                Assert.Empty(navigation.Alerts);
                Assert.Contains(0, booking.Passengers[0].CheckedIn);

                await boardingPassPage.ViewModel.ConstructAndSaveBoardingPass();
                var pass = Assert.Single(boardingPassPage.ViewModel.AllBoardingPassDataList);
                Assert.Equal(booking.Pnr, pass.PNR);
                Assert.Equal("GIRMA/HANA", pass.FullName.ToUpper());
                Assert.Equal("ET306", pass.FlightNumber);
                Assert.Equal("ADD", pass.Origin);
                Assert.Equal("NBO", pass.Destination);
                Assert.Equal(booking.Passengers[0].Seats[0], pass.SeatNumber);
                Assert.Contains(booking.Pnr, pass.BarCode);
            }
        }

        /// <summary>
        /// Check-in tab, "any flight": booking reference and last name; the passenger list: pick the
        /// passenger, continue; hazardous materials: confirm, skip seats. Returns the passenger
        /// details page that checks in.
        /// </summary>
        static async Task<PassengerListPage> ToPassengerDetails(Navigation navigation, Backend.Booking booking)
        {
            var lookup = new CheckInAnyFlightViewModel();
            lookup.PrepareCheckInAnyFlightViewModel();
            lookup.BookingReferenceNo = booking.Pnr.ToLower();
            lookup.LastName = "Girma";
            lookup.SubmitCheckInButtonClickedCommand.Execute(null);
            await TestBackend.Until(() => navigation.Last<CheckInPassengerListPage>() != null);

            var passengerList = navigation.Last<CheckInPassengerListPage>();
            Assert.NotNull(passengerList);
            var listView = passengerList.FindByName<ListView>("PassengerListView");
            var row = Assert.Single(listView.ItemsSource.Cast<PassengerViewModel>());
            Assert.Equal("GIRMA/HANA", row.FullName);
            Assert.False(row.IsCheckedIn);
            listView.NotifyRowTapped(0, null);
            passengerList.FindByName<Button>("btnContinue").SendClicked();

            var hazardous = navigation.Last<HazardousMaterialsNotifyPage>();
            Assert.NotNull(hazardous);
            hazardous.ViewModel.CheckBoxClickedCommand.Execute(null);
            hazardous.ViewModel.SkipSeatButtonClickedCommand.Execute(null);
            await TestBackend.Until(() => navigation.Last<PassengerListPage>() != null);
            return navigation.Last<PassengerListPage>();
        }

        [Fact]
        public void From_the_start_the_Check_in_tab_finds_a_seeded_booking_and_issues_its_boarding_pass()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var screen = host.Screen;
                screen.Do("tap Check in");
                screen.Do("tap Any flight");
                screen.Do("tap btnTogglePNR");
                screen.Do("type entryRefNumber GIRMAH");
                screen.Do("type entyLastName Girma");
                // The Check in tab and the page's button share their text: tap the button.
                var submit = screen.Nodes.LastOrDefault(n => n.Kind == "button" && n.Text == "Check in");
                Assert.True(submit != null, screen.Render());
                host.Loop.InvokeAsync(submit.Tap).Wait();
                Assert.Contains("GIRMA/HANA", screen.Render());
                foreach (var action in new[] { "pick PassengerListView GIRMA/HANA", "tap btnContinue", "tap btnNotCarrying", "tap Skip seat selection", "tap btnCheckIn" })
                    Assert.DoesNotContain("! ", screen.Do(action));

                var boardingPass = screen.Render();
                Assert.Contains("(BoardingPassPage)", boardingPass);
                Assert.Contains("M1Girma/Hana EGIRMAH ADDNBO", boardingPass);
                Assert.Contains(0, Backend.Store.Bookings["GIRMAH"].Passengers[0].CheckedIn);
                ManageTripTests.BackHome(host);
            }
        }

        [Fact]
        public async Task Passenger_without_a_travel_document_enters_one_before_check_in()
        {
            using (TestBackend.Start())
            using (var navigation = new Navigation())
            {
                Application.Current = new Application();
                Application.Current.Resources["etColor"] = Color.FromHex("#2E7D32");
                lock (Toasts.Shown) Toasts.Shown.Clear();
                var booking = Booked("Girma", passport: null);

                var passengers = await ToPassengerDetails(navigation, booking);
                var details = Assert.Single(passengers.ViewModel.PassengerDetailsList);
                Assert.True(details.PassportInfoProp.IsPassportInfoRequired);
                Assert.True(details.IsPassengerNotEntered);
                passengers.FindByName<Button>("btnCheckIn").SendClicked();
                await Task.Delay(300);

                Assert.Contains(DallaVex.Shared.Resources.IncompleteInputPleaseEnterAllPassengerInformation, Toasts.Shown);
                Assert.Null(navigation.Last<BoardingPassPage>());
                Assert.Empty(booking.Passengers[0].CheckedIn);

                // The passenger's form: passport details; then check-in goes through with them.
                passengers.ViewModel.PassengerListViewItemSelectedCommand.Execute(details);
                await TestBackend.Until(() => navigation.Last<EditPassengerDetailsPage>() != null);
                var form = navigation.Last<EditPassengerDetailsPage>();
                ((IPageController)form).SendAppearing();
                await TestBackend.Until(() => form.ViewModel.CountryList != null && form.ViewModel.NationalityList != null);
                var edit = form.ViewModel;
                edit.DocumentTypeObj = edit.DocumentTypeList.First();
                edit.DocumentType = edit.DocumentTypeObj.Name;
                edit.DocumentNumber = "EP7654321";
                edit.NationalityObj = edit.NationalityList.First();
                edit.Nationality = edit.NationalityObj.Value;
                edit.IssuingCountryObj = edit.CountryList.First();
                edit.IssuingCountry = edit.IssuingCountryObj.Value;
                edit.BirthDate = "1990-05-01";
                edit.ExpiryDate = DateTime.Today.AddYears(5).ToString("yyyy-MM-dd");
                edit.MaleToggleButtonClickedCommand.Execute(null);
                edit.SubmitPassengerDetailsCommand.Execute(null);
                await TestBackend.Until(() => passengers.ViewModel.PassengerDetailsList.Single().IsPassengerInfoEntered);
                passengers.FindByName<Button>("btnCheckIn").SendClicked();

                await TestBackend.Until(() => navigation.Last<BoardingPassPage>() != null);
                Assert.NotNull(navigation.Last<BoardingPassPage>());
                Assert.Equal("EP7654321", booking.Passengers[0].DocumentNumber);
                Assert.Contains(0, booking.Passengers[0].CheckedIn);
            }
        }

        [Fact]
        public async Task Wrong_PNR_shows_the_apps_message_and_opens_no_page()
        {
            using (TestBackend.Start())
            using (var navigation = new Navigation())
            {
                lock (Toasts.Shown) Toasts.Shown.Clear();

                var lookup = new CheckInAnyFlightViewModel();
                lookup.PrepareCheckInAnyFlightViewModel();
                lookup.BookingReferenceNo = "ZZZZZZ";
                lookup.LastName = "Nobody";
                lookup.SubmitCheckInButtonClickedCommand.Execute(null);
                await TestBackend.Until(() => { lock (Toasts.Shown) return Toasts.Shown.Contains(DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain); });

                Assert.Empty(navigation.Pushed);
                Assert.Contains(DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain, Toasts.Shown);
            }
        }

        [Fact]
        public async Task Malformed_booking_reference_and_empty_last_name_show_the_apps_messages_and_send_nothing()
        {
            using (var navigation = new Navigation())
            {
                // No backend: a request sent would fail and show a toast.
                Keys.MicroServiceUrl = TestBackend.FreeUrl();
                lock (Toasts.Shown) Toasts.Shown.Clear();

                var lookup = new CheckInAnyFlightViewModel();
                lookup.PrepareCheckInAnyFlightViewModel();
                lookup.BookingReferenceNo = "AB12";
                lookup.LastName = "";
                lookup.SubmitCheckInButtonClickedCommand.Execute(null);
                await TestBackend.Until(() => !lookup.IsBusy);

                var messages = lookup.GetModelValidationResult().Select(r => r.ErrorMessage).ToList();
                Assert.Contains(DallaVex.Shared.Resources.StringLengthMustBe6, messages);
                Assert.Contains(DallaVex.Shared.Resources.ValueMustContainOnlyLetters, messages);
                Assert.Contains(DallaVex.Shared.Resources.LastNameIsRequired, messages);
                Assert.Empty(navigation.Pushed);
                Assert.Empty(Toasts.Shown);
            }
        }
    }
}
