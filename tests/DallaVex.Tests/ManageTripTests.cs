using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using DallaVex.Shared;
using DallaVex.Shared.ViewModels;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Manage trip: retrieve a booking by PNR and last name through the service the Add page calls
    /// (SaveMyTripReservation) against the backend stand-in in-process; the not-found branch; the
    /// six-character booking-reference rule.
    /// </summary>
    public class ManageTripTests
    {
        static string FreeUrl()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return $"http://127.0.0.1:{port}/";
        }

        static Backend.Booking Booked(string lastName)
        {
            var day = DateTime.Today.AddDays(20).AddHours(9);
            var booking = new Backend.Booking { Pnr = Backend.Store.NewPnr(), Status = "CONFIRMED", Ticketed = true, Fare = 300, Tax = 45 };
            booking.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "NBO", FlightNumber = 306, Departure = day, Arrival = day.AddHours(2) });
            booking.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-1", Title = "Ms", FirstName = "Hana", LastName = lastName, Email = "hana@example.com" });
            Backend.Store.Bookings[booking.Pnr] = booking;
            return booking;
        }

        [Fact]
        public async Task Booking_retrieved_by_PNR_and_last_name_is_saved_to_my_trips()
        {
            var url = FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                var booking = Booked("Girma");

                var result = await new SaveMyTripReservation().SaveMyReservation(booking.Pnr.ToLower(), "GIRMA");

                Assert.Equal("OK", result.Item1);
                Assert.False(result.Item2);
                var trips = await BlobCache.LocalMachine.GetObject<List<MyReservation>>(Keys.MyReservation);
                var trip = trips.Single(x => x.PNR == booking.Pnr);
                Assert.Equal("Girma", trip.LastName, ignoreCase: true);
                Assert.Equal("ADD", trip.DepartureAirport);
                Assert.Equal("NBO", trip.ArrivalAirport);
            }
        }

        [Fact]
        public async Task Unknown_PNR_gives_the_apps_not_found_message()
        {
            var url = FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                var result = await new SaveMyTripReservation().SaveMyReservation("ZZZZZZ", "NOBODY");

                Assert.Equal(DallaVex.Shared.Resources.ErrorWhileGettingTripDetails, result.Item1);
            }
        }

        class BookingReference : BaseViewModel
        {
            // The rules AddReservationViewModel puts on PNR.
            [Required(ErrorMessageResourceName = "BookingReferenceIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
            [StringLength(6, MinimumLength = 6, ErrorMessageResourceName = "ValidBookingReferenceLengthIsSix", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
            [LetterOnly]
            public string PNR { get; set; }
        }

        [Fact]
        public void Booking_reference_must_be_six_characters()
        {
            var form = new BookingReference();
            Assert.False(form.ValidateProperty("ABCDE", nameof(BookingReference.PNR)));
            Assert.Contains(DallaVex.Shared.Resources.ValidBookingReferenceLengthIsSix, form.GetErrors(nameof(BookingReference.PNR)).Cast<string>());
            Assert.True(form.ValidateProperty("ABCDEF", nameof(BookingReference.PNR)));
        }
    }
}
