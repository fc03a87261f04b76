/*
 * Builds the check-in payment screen. The constructor adds up ancillary fees from the
 * reservation's pricing and the seat requests held in CheckInGlobalVariables, then puts the total
 * and currency on the view model. On first appearance the view model loads the payment options.
 * They are laid out as cards, three per row, in a grid whose spare row definitions are trimmed
 * before it is shown. Tapping a card shows the hidden label in its first cell as a selection
 * marker and takes its ClassId as the payment code.
 */
using System;
using DallaVex.Shared;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using System.Threading.Tasks;
using Xamanimation;
using System.Collections.Generic;
using Newtonsoft.Json;
using DallaVex.CheckIn;

namespace DallaVex.CheckInUpgrade
{
	public partial class CheckInPaymentPage : CheckInPaymentPageXaml
	{
		/// <summary>
		/// Guards OnAppearing so the options load and the grid is built only on the first
		/// appearance, not each time the page reappears.
		/// </summary>
		private bool isViewModelInitialized;
		/// <summary>
		/// Holds the card whose marker label is showing, so the next tap can hide it.
		/// </summary>
		public Grid LastSelectedPaymentOptionGrid { get; set; } = null;

		public CheckInPaymentPage(List<string> AirExtraIds, Reservation reservation)
		{
			ViewModel.AirExtraIds = AirExtraIds;
			Double TotalAmount = 0.0;

			// Reservation fees are summed only when the check-in info has ancillary offers.
			if (CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.AncillaryOffers.Count > 0 )
			{
                if (reservation.Pricing != null && reservation.Pricing.AirExtraPricings != null)
                {
                    if (reservation.Pricing.AirExtraPricings.AirExtraPricing!= null && reservation.Pricing.AirExtraPricings.AirExtraPricing.Count > 0)
                    {                   
                        foreach (var ancillary in reservation.Pricing.AirExtraPricings.AirExtraPricing)
                        {
                            // Each fee prefers the equivalent amount, then the plain amount, and
                            // otherwise adds the global Amount value; the currency of the last
                            // priced fee wins.
                            if(ancillary?.TotalFee?.Total?.EquivAmount != null)
                            {
                                TotalAmount = TotalAmount +  Convert.ToDouble(ancillary?.TotalFee?.Total?.EquivAmount?.Value, System.Globalization.CultureInfo.InvariantCulture);
                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.Amount.Currency = ancillary?.TotalFee?.Total?.EquivAmount?.Currency;
                            }
                            else if (ancillary?.TotalFee?.Total?.Amount != null)
                            {
                                TotalAmount = TotalAmount + Convert.ToDouble(ancillary?.TotalFee?.Total?.Amount?.Value, System.Globalization.CultureInfo.InvariantCulture);
                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.Amount.Currency = ancillary?.TotalFee?.Total?.Amount?.Currency;
                            }
                            else
                            {
                                TotalAmount = TotalAmount + Convert.ToDouble( CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.Amount?.Value);
                            }
                        }                    
                    }
                }
			}

            // Seat prices are added as they stand; each seat overwrites the shared currency, so
            // the last seat's currency is shown.
            if (CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.SelectSeatRequests.Count > 0)
            {
                foreach (SeatSelectSingleRequest selectseat in CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.SelectSeatRequests)
                {
                        TotalAmount = TotalAmount + selectseat.amount;
                        CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.Amount.Currency = selectseat.currency;
                }
            }

            // Formats with no decimals and the current culture's group separator, e.g. 1234.56
            // gives "1,235" under en-US.
            ViewModel.TotalAncillaryPrice = String.Format("{0:n0}", TotalAmount);
			ViewModel.AncillaryCurrency = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.Amount.Currency;
			InitializeComponent();
			// Must come after InitializeComponent, which creates PaymentOptionStackLayout.
			PaymentOptionStackLayout.Animate(new FadeToAnimation());
			
#pragma warning disable RCS1090 // Call 'ConfigureAwait(false)'.
            // Tapping the flight summary layout routes to OnFlightSummeryTapped.
            var tapGestureRecognizer = new TapGestureRecognizer();
			tapGestureRecognizer.Tapped += (object source, EventArgs eve) =>
			{
                OnFlightSummeryTapped();
            };
#pragma warning restore RCS1090 // Call 'ConfigureAwait(false)'.
            flightSummeryStackLayout.GestureRecognizers.Add(tapGestureRecognizer);
        }

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			if (!isViewModelInitialized)
			{
				isViewModelInitialized = true;
				// The HUD lives for the whole load and is disposed when the using block ends.
				using (var hud = new HUD())
				{
					await this.ViewModel.GetPaymentOption();
					var paymentOptionGrid = await ConstructPaymentOptions();
					// The grid is added to the page inside RemoveUnusedRow; the returned value is
					// not used further.
					paymentOptionGrid = await RemoveUnusedRow(paymentOptionGrid);
					ViewModel.IsPaymentOptionLoadSuccessfully = true;
				}
            }		
		}

		/// <summary>
		/// Shows a non-empty grid after dropping row definitions beyond those its children fill; an
		/// empty or null grid instead sets a message.
		/// </summary>
		public async Task<Grid> RemoveUnusedRow(Grid paymentOptionGrid)
		{
			if (null != paymentOptionGrid && paymentOptionGrid.Children.Count > 0)
			{
				ViewModel.IsPaymentOptionFound = true;
				PaymentOptionStackLayout.IsVisible = true;
				// Rows are the ceiling of children over columns, e.g. 7 cards in 3 columns give 2
				// + 1 = 3 rows.
				int rows = paymentOptionGrid.Children.Count / paymentOptionGrid.ColumnDefinitions.Count + (paymentOptionGrid.Children.Count % paymentOptionGrid.ColumnDefinitions.Count > 0 ? 1 : 0);
				if (paymentOptionGrid.RowDefinitions.Count > rows)
				{
					// Removes from the last index downward so the indexes still to remove stay
					// valid.
					for (int i = paymentOptionGrid.RowDefinitions.Count - 1; i >= rows; i--)
					{
						if (paymentOptionGrid.RowDefinitions.Count > i)
						{
							paymentOptionGrid.RowDefinitions.RemoveAt(i);
						}
					}
				}
				PaymentOptionStackLayout.Children.Add(paymentOptionGrid);
			}
			else
			{
				// A zero payment gets a wait message rather than the no-payment-method message.
				if (ViewModel.IsZeroPayment)
				{
					ViewModel.PaymentOptionFoundMessage = DallaVex.Shared.Resources.PleaseWait;
				}
				else
				{
					ViewModel.PaymentOptionFoundMessage = DallaVex.Shared.Resources.NoPaymentMethodFoundPleaseTryAgain;
				}				
		}
			return paymentOptionGrid;
		}

		private async void OnPaymentOptionCard_Tapped(object source, EventArgs arg)
		{
			// Ignores taps while busy, so the animation and action sheet can't overlap a second
			// tap.
			if (IsBusy)
			{
				return;
			}

			using (new BaseViewModel.Busy(this.ViewModel))
			{
				Grid paymentoptionGrid = source as Grid;
				if (paymentoptionGrid != null)
				{
					// Shrinks and restores the card as tap feedback before the selection changes.
					await paymentoptionGrid.ScaleTo(0.9, 50);
					await Task.Delay(50);
					await paymentoptionGrid.ScaleTo(1, 50);

					if (LastSelectedPaymentOptionGrid != null)
					{
						if (LastSelectedPaymentOptionGrid.Children.Count > 0)
						{
							(LastSelectedPaymentOptionGrid.Children[0] as Label).IsVisible = false;
						}
					}
					// The new card replaces the stored one after the old marker is hidden.
					LastSelectedPaymentOptionGrid = paymentoptionGrid;
					var paymentCode = paymentoptionGrid.ClassId;
				
					if (paymentoptionGrid.Children.Count > 0)
					{
						(paymentoptionGrid.Children[0] as Label).IsVisible = true;
						
					}
					// A card without a ClassId can't be paid with, so selection is cleared and an
					// error toast shown.
					if (string.IsNullOrEmpty(paymentCode))
					{
						ViewModel.IsPaymentOptionSelected = false;
						DallaVex.Shared.Resources.UnknownPaymentOption.ToToast(ToastNotificationType.Error);
					}
					else
					{
						ViewModel.IsPaymentOptionSelected = true;
						ViewModel.SelectedPaymentCode = paymentCode;
						// For the BNK code in country ZA, bank transfer details are shown in an
						// action sheet before scrolling.
						if (paymentCode.Equals(PaymentCodes.BNK.ToString(), StringComparison.OrdinalIgnoreCase) && ViewModel.CountryCode == "ZA")
						{
							var options = new List<string>
						{
							"Name of the Bank - NEDBANK",
							"Account Number – 1234567890",
							"Branch Code – 198765",
							"Swift Code – NEDSZAJJ"
						};
#pragma warning disable RCS1090 // Call 'ConfigureAwait(false)'.
                            await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.DetailforBankPayments, DallaVex.Shared.Resources.Ok, null, options.ToArray());
#pragma warning restore RCS1090 // Call 'ConfigureAwait(false)'.
                        }

						// On Android the scroll to the continue button is awaited; on other
						// platforms it is started without waiting.
						if (Device.RuntimePlatform == Device.Android)
						{
#pragma warning disable RCS1090 // Call 'ConfigureAwait(false)'.
                            await ScrollViewPayment.ScrollToAsync(btnContinue, ScrollToPosition.End, true);
#pragma warning restore RCS1090 // Call 'ConfigureAwait(false)'.
                        }
						else
						{
							ScrollViewPayment.ScrollToAsync(btnContinue, ScrollToPosition.End, true);
						}
					}
				}
			}

		}

		/// <summary>
		/// Returns the outer grid of cards; a null or empty list, or an exception while building,
		/// yields a grid with no children, which RemoveUnusedRow treats as no options.
		/// </summary>
		private async Task<Grid> ConstructPaymentOptions()
		{
			// Yields briefly so the method continues asynchronously.
			await Task.Delay(10);
			Grid paymentOptionGrid; 
			Grid grid = new Grid ();
			grid.BackgroundColor = Color.FromHex("#EFF2F7");
			// Serialized only to attach the option list to an error log entry.
			string serializedData = JsonConvert.SerializeObject(ViewModel.PaymentOptionResponseList);
			if (ViewModel.PaymentOptionResponseList != null)
			{
				if (ViewModel.PaymentOptionResponseList?.Count > 0)
				{
					try
					{
						var tapGestureRecognizer = new TapGestureRecognizer();
						// Each of the three columns gets a third of the main page width.
						double width = Application.Current.MainPage.Width / 3;
						int row = 1;
						// Rows are the ceiling of options over three, e.g. 7 options give 2 + 1 =
						// 3; up to three options stay at one row.
						if (ViewModel.PaymentOptionResponseList.Count > 3)
						{
							row = (ViewModel.PaymentOptionResponseList.Count / 3);
							if (ViewModel.PaymentOptionResponseList.Count % 3 != 0)
							{
								row = row + 1;
							}
						}
						grid = ViewModel.CreateGridContainer(row, width);

						int i = 0;
						int j = 0;
						i = 0;
						foreach (PaymentProduct payment in ViewModel.PaymentOptionResponseList)
						{
							StackLayout stack = ViewModel.GetPaymentOptionsStack();
							stack.Children.Add(ViewModel.GetPaymentOptionsIcon(payment, payment.PaymentInfo.PaymentCode));
							stack.Children.Add(ViewModel.GetPaymentOptionsLabel(payment, payment.PaymentInfo.PaymentCode));

							var paymentoptionGrid = ViewModel.GetPaymentOptionsGrid();
							// The hidden label in column 0 is the selection marker the tap handler
							// reads as Children[0].
							paymentoptionGrid.Children.Add(new Label { BackgroundColor = (Color)(Application.Current.Resources["etColor"]), IsVisible = false }, 0, 0);
							paymentoptionGrid.Children.Add(stack, 1, 0);
							// ClassId carries the payment code that the tap handler reads back.
							paymentoptionGrid.ClassId = payment.PaymentInfo.PaymentCode;
							tapGestureRecognizer.Tapped += OnPaymentOptionCard_Tapped;
							paymentoptionGrid.GestureRecognizers.Add(tapGestureRecognizer);
							paymentoptionGrid.Children.Add(stack, 1, 0);

							CardView cardView = new CardView();
							cardView.Content = paymentoptionGrid;
							cardView.VerticalOptions = LayoutOptions.FillAndExpand;
							cardView.HorizontalOptions = LayoutOptions.FillAndExpand;
							cardView.Padding = new Thickness(0, 0, 10, 0);
							// j is the column and i the row; after the third column j wraps to 0
							// and i advances, so the fifth option lands at column 1, row 1.
							grid.Children.Add(cardView, j, i);
							j = j + 1;
							if (j == 3)
							{
								j = 0;
								i = i + 1;
							}
							// A fresh recognizer for the next card, so each card has its own
							// handler.
							tapGestureRecognizer = new TapGestureRecognizer();
						}

						paymentOptionGrid = grid;

					}
					catch (Exception ex)
					{
						Utility.ErrorLog<string>(ex, GetType().FullName + "." + GetType().Name, serializedData);
						// After logging, an empty grid sends RemoveUnusedRow to its no-options
						// message.
						paymentOptionGrid = new Grid();
					}
				}
				else
				{
					paymentOptionGrid = grid;
				}
			}
			else
			{
				paymentOptionGrid = grid;
			}

			return paymentOptionGrid;
		}

		/// <summary>
		/// Only enters and leaves a Busy scope on the view model; no other action is taken.
		/// </summary>
		private void OnFlightSummeryTapped() {
			using (new BaseViewModel.Busy(this.ViewModel))
			{
			}
		}
	}
}
