/*
 * Saves the current booking as a confirmed reservation while a busy indicator is shown, first
 * deleting the stored entry for the PNR when the flow starts from an existing reservation.
 * SaveFlightDetailsAndRedirectToMyTrip then resets navigation and opens a new reservation list
 * page; SaveFlightDetailsToMyTrip only saves.
 */
using DallaVex.Booking;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Booking.ViewModels.Payment
{
    public class SaveToMyTrip
    {
        public static async Task SaveFlightDetailsAndRedirectToMyTrip(string pnr, bool isTicketed, bool IsFromMyReservation)
        {
			using (new HUD())
			{
				DallaVex.Booking.MyReservation myReservation = new DallaVex.Booking.MyReservation();
				if (!IsFromMyReservation)
				{
					await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, isTicketed);
				}
				else
				{
					// pnr is used only on this path, because the save call itself takes no PNR.
					await myReservation.DeleteMyReservationAsync(pnr);
					await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, isTicketed);
				}

				MyReservationListPage myReservationPage = new MyReservationListPage();
				// Popping to root before pushing leaves the list page directly above the root
				// page.
				await PageService.GetPageServiceInstance.OnPopToRoot();
				await PageService.GetPageServiceInstance.OnPushAsync(myReservationPage);
			}

		}

		public static async Task SaveFlightDetailsToMyTrip(string pnr, bool isTicketed, bool IsFromMyReservation)
		{
			using (new HUD())
			{
				DallaVex.Booking.MyReservation myReservation = new DallaVex.Booking.MyReservation();
				if (!IsFromMyReservation)
				{
					await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, isTicketed);
				}
				else
				{
					await myReservation.DeleteMyReservationAsync(pnr);
					await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, isTicketed);
				}
			}
		}
	}
}
