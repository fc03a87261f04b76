/*
 * Handles the steps after a payment method is chosen: setting a card-number pattern and opening
 * the card entry page, opening the mPoint page, saving the reservation locally and completing a
 * purchase that needs no payment. The methods share the view model's SelectedPaymentCode,
 * IsFromMyReservation and PaymentType, plus the singleton
 * BookingGlobalVariables.SelectedFullFlightDetails. They navigate through
 * PageService.GetPageServiceInstance. Exceptions are logged with Utility.ErrorLog and not
 * rethrown, so callers never see a failure.
 */
using System;
using System.Threading.Tasks;
using Akavache;
using DallaVex.Booking.Helpers;
using DallaVex.Shared;
using Fusillade;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
	public partial class PaymentViewModel : BaseViewModel
	{
		#region Methods

		/// <summary>
		/// Redirect to credit card payment detail page
		/// </summary>
		/// <returns></returns>
		private async Task RedirectToCreditCardPaymentDetailPage()
		{
			try
			{
				var pattern = "^[0-9]*$"; // digits only
				// Codes are matched case-insensitively against enum names. Any code not listed,
				// including null, keeps the digits-only pattern.
				if (string.Equals(SelectedPaymentCode, PaymentCodes.CCVISA.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					pattern = "^4[0-9]*$";
				}
				else if (string.Equals(SelectedPaymentCode, PaymentCodes.CCAMEX.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					// The first digit must be 3 and the second 4 or 7. For example, "3412" matches
					// and "3512" fails. Each pattern except digits-only needs at least its prefix,
					// so an empty number matches only the digits-only pattern.
					pattern = "^3[47][0-9]*$";
				}
				else if (string.Equals(SelectedPaymentCode, PaymentCodes.CCDINER.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					pattern = "^3(?:0[0-5]|[68][0-9])[0-9]*$";
				}
				else if (string.Equals(SelectedPaymentCode, PaymentCodes.CCDISCOVER.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					pattern = "^1[0-9]*$";
				}
				else if (string.Equals(SelectedPaymentCode, PaymentCodes.CCMASTER.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					pattern = "^[2,5][0-9]*$";
				} else
				{
					pattern = "^[0-9]*$"; // digits only
				}
				// The pattern goes into the shared Settings.Current and is not passed to the page.
				// Whatever reads CreditCardNumberRegx therefore sees the pattern for the code
				// selected most recently.
				Settings.Current.CreditCardNumberRegx = pattern;
				try
				{
					// Award bookings pass "CREDIT_CARD". If the flight details are null or not an
					// award, the page gets null.
					var paymentDetailPage = new PaymentDetailPage(SelectedPaymentOption, IsFromMyReservation, IsHoldOn, SelectedPaymentCode,
							BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking ? "CREDIT_CARD" : null,
							PaymentType, FlightInfoFromReservation, false, null);
					paymentDetailPage.BarBackgroundColor = Color.White;
					await PageService.GetPageServiceInstance.OnPushAsync(paymentDetailPage);
				}
				catch (Exception ex)
				{
					// The inner catch covers page creation and navigation, and it logs the flight
					// details rather than the payment code.
					Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
				}
			}
			catch (Exception ex)
			{
				Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, SelectedPaymentCode);
			}
		}

		/// <summary>
		/// Redirect to mPoint SDK payment detail page
		/// </summary>
		/// <returns></returns>
		private async Task RedirectToMPointSDKPaymentDetailPage()
		{
			try
			{
				// Takes the same award-booking argument as the card page, but fewer options.
				var paymentDetailPage = new mPointPaymentPage(SelectedPaymentOption, IsFromMyReservation, SelectedPaymentCode,
							BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking ? "CREDIT_CARD" : null);
				paymentDetailPage.BarBackgroundColor = Color.White;
				await PageService.GetPageServiceInstance.OnPushAsync(paymentDetailPage);
			}
			catch (Exception ex)
			{
				Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, SelectedPaymentCode);
			}
		}

		private async Task SaveFlightDetailsToMyTrip(string pnr, bool isTicketed)
		{
			// The HUD stays up until the using block ends, including the whole save.
			using (new HUD())
			{
				MyReservation myReservation = new MyReservation();
				try
				{
					if (!IsFromMyReservation)
					{
						await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, isTicketed);
					}
					else
					{

						// Coming from an existing reservation, the stored entry for pnr is deleted
						// before saving again. A failed delete skips the save and only logs.
						await myReservation.DeleteMyReservationAsync(pnr);

						await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, isTicketed);

					}
				}
				catch (Exception ex)
				{
					Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, pnr);
				}
			}
		}

		/// <summary>
		/// Does the same save as SaveFlightDetailsToMyTrip, then navigates to the SFTA page or the
		/// ticket confirmation page.
		/// </summary>
		private async Task SaveFlightDetailsAndRedirectToMyTrip(string pnr, bool isTicketed)
		{
			using (new HUD())
			{
				MyReservation myReservation = new MyReservation();
				try
				{
					if (!IsFromMyReservation)
					{
						await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, isTicketed);
					}
					else
					{

						await myReservation.DeleteMyReservationAsync(pnr);

						await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, isTicketed);

					}

					// The condition is true for any non-null pnr, including an empty string.
					if (pnr != null || !string.IsNullOrEmpty(pnr))
					{
						IsToTicketConfirmation = true;

						if (IsDepartureDateWithIn24Hours)
						{
							// For a departure within 24 hours, a null TimeTicketed is passed to
							// the confirmation page.
							TimeTicketed = null;
						}

						if (IsPayAtAgent)
						{
							// Pay-at-agent (PAYAGENT) payments with the applied promo code "ETG05" go to
							// the SFTA page instead of the confirmation page. The method returns
							// early, so TicketConfirmationPage is not shown.
							if (SelectedPaymentCode.Equals(PaymentCodes.PAYAGENT.ToString()) && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.PromoCode != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.IsPromoCodeApplied == true && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PromoCode.Equals("ETG05", StringComparison.OrdinalIgnoreCase))
							{
								// The callback pops to the root and opens the reservation list
								// only when a document is chosen. A null selection leaves the SFTA
								// page showing.
								var sftaPage = new SFTAPage(async selectedDocument =>
								{
									if (selectedDocument != null)
									{
										var myReservationPage = new MyReservationListPage();
										await PageService.GetPageServiceInstance.OnPopToRoot();
										await PageService.GetPageServiceInstance.OnPushAsync(myReservationPage);
									}
								});
								await PageService.GetPageServiceInstance.OnPushAsync(sftaPage);
								return;
							}
						}

						// IsToTicketConfirmation was just set to true, so the confirmation page
						// opens for every non-null pnr that did not take the SFTA branch.
						if (IsToTicketConfirmation)
						{
							await PageService.GetPageServiceInstance.OnPushAsync(
							new TicketConfirmationPage(TimeTicketed, IsPayAtAgent, false, IsFromMyReservation, false, false, false));
						}
					}
				}
				catch (Exception ex)
				{
					Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, pnr);
				}
			}
		}

		/// <summary>
		/// Zeros the payment.
		/// </summary>
		/// <returns>The payment.</returns>
		public async Task ZeroPayment()
		{
			// An offline device gets a network message and nothing is sent. IsZeroPayment is set
			// only after the connectivity check passes.
			using (new HUD())
			{
				if (!CrossConnectivity.Current.IsConnected)
				{
					AppUserFreindlyMessage.NetworErrorMessage();
					return;
				}
				IsZeroPayment = true;
				PurchaseRequest request = new PurchaseRequest();
				try
				{
					request.cookieSabreDataRequest = new CookieSabreDataRequest
					{
						SabreCookies = SabreCookieGlobalVariables.SabreCookies
					};
					// paymentRequired is false and payment is null, so the request carries no
					// payment details.
					request.paymentRequired = false;
					request.payment = null;
					// Notifications count as on only when the setting equals exactly 1.
					request.IsNotificationOn = Settings.Current.IsNotificationNotEnabled == 1;
					request.Language = Resources.Culture?.ToString();
					request.DepartureDate = NotificationDepartureDate;
					request.Platform = NotificationPlatform == Device.Android ? AppPlatform.ANDROID : AppPlatform.IOS;
					request.DeviceId = NotificationDeviceId;
					request.IsUrbanAirShip = true;

					request.IsConsentOn = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn;
					using (new HUD())
					{
						PurchaseResponse result;
						// There are three routes. A reservation-originated purchase uses the BNPL
						// service, an exchange flight uses exchangeService, and everything else
						// uses paymentService.
						if (IsFromMyReservation)
						{
							#region PurchaseBNPL
							// An empty PaymentType leaves PurchaseType at its default. Values
							// other than SeatMap or Ancillary become BookingPayment.
							if (!string.IsNullOrEmpty(PaymentType))
							{
								if (PaymentType == Keys.SeatMap)
								{
									request.PurchaseType = PurchaseType.SeatMap;
								}
								else if (PaymentType == Keys.Ancillary)
								{
									request.PurchaseType = PurchaseType.Ancillary;
								}
								else
								{
									request.PurchaseType = PurchaseType.BookingPayment;
								}
							}
							result = await bNPLPurchaseService.PurchaseBNPLAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
							#endregion
						}
						else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
						{
							result = await exchangeService.PurchaseAync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
						}
						else
						{
							result = await paymentService.PurchaseAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
						}
						JsonConvert.SerializeObject(request);
						JsonConvert.SerializeObject(result);

						// A null result or a null StatusAPI falls to the else branch, which shows
						// NullValueMessage.
						if (result?.StatusAPI != null)
						{
							if (!string.Equals(result.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase))
							{
								// "Session Expired" is matched case-insensitively and hands off to
								// BookingSessionExpired without showing the error list.
								if (result.MessageAPI != null && result.MessageAPI.Equals("Session Expired", StringComparison.OrdinalIgnoreCase))
								{
									await BookingUtility.BookingSessionExpired(IsFromMyReservation, false);
									return;
								}

								// Builds a numbered list. For example, MessageAPI "Failed" with
								// ErrorList ["A","B"] gives "Failed\n1. A\n2. B\n".
								var errorMessage = result.MessageAPI + Environment.NewLine;
								if (result.ErrorList?.Count > 0)
								{
									var index = 1;
									foreach (string error in result.ErrorList)
									{
										errorMessage = string.Format("{0}{1}. {2}{3}", errorMessage, index.ToString(), error, Environment.NewLine);
										index++;
									}
								}
								await BookingUtility.ErrorNotification(Resources.ErrorHasOccured, errorMessage);
								return;
							}

							// If the response has redirectInfo but no pnr, the purchase continues
							// in the authorization web view, which receives the original request.
							// Nothing is saved here.
							if ((result.redirectInfo != null) && (result.pnr == null))
							{
								var thirdPartyAuthorizationWebViewPage = new ThirdPartyAuthorizationWebViewPage(result.redirectInfo, request, IsFromMyReservation, PaymentType, null, false, null);
								await PageService.GetPageServiceInstance.OnPushAsync(thirdPartyAuthorizationWebViewPage);
								return;
							}

							// Runs in the background and is not awaited, so a failed profile
							// refresh never blocks or fails the purchase.
							_ = Task.Run(() =>
							  {
								  if (CrossConnectivity.Current.IsConnected)
								  {
									  new Account().RefreshUserProfile_IfUserLoggedInAsync();
								  }
							  });

							string eVisaToastMessageString = E_visaToast.EVisaToastNotification(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType.ToString(), BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments);
							// This dereferences result.pnr.reloc directly, so a success response
							// without a pnr throws into the outer catch.
							await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.TicketIssued, Resources.TicketHasSentToYourEmailBookingReference + result.pnr.reloc + ".\n" + eVisaToastMessageString, Resources.Ok.ToUpper(), Resources.Cancel);

							#region Redirect to Booking confirmation Page
							{
								// The record locator is written onto the shared flight details
								// before the reservation is saved and the pages change.
								BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = result.pnr.reloc;
								using (new HUD())
								{
									// Only new bookings are saved here. A reservation-originated
									// purchase skips the save and goes straight to the list.
									if (!IsFromMyReservation)
									{
										var myReservation = new MyReservation();
										// Save flight details
										await myReservation.SaveMyReservationAsync(BookingStatusCode.CONFIRMED, result.pnr?.IsTicketed ?? false);
									}

									var myReservationPage = new MyReservationListPage();
									// Popping to the root before pushing leaves the reservation
									// list directly above the root, with the payment pages gone
									// from the stack.
									await PageService.GetPageServiceInstance.OnPopToRoot();
									await PageService.GetPageServiceInstance.OnPushAsync(myReservationPage);
								}
							}
							#endregion
						}
						else
						{
							AppUserFreindlyMessage.NullValueMessage();
							return;

						}
					}
				}
				catch (Exception ex)
				{
					// Exceptions are logged along with the request that was built.
					Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, request);
				}
			}
		}

		#endregion
	}
}
