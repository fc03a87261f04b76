/*
 * Shows a payment web page in one of three modes chosen by the constructor. In instruction mode it
 * puts HTML into PaymentInstructionWebView under a title that shows the PNR. If only HTML is
 * given, it clears cookies and shows that HTML in ContentWebView. Otherwise it loads the URL. The
 * navigation handlers toggle the view model's busy flags. When a navigation finishes on the
 * Flygate Continue path, the page calls FlyGatePurchaseRedirect. Closing asks for confirmation,
 * then runs the optional callback or pops to the root page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DallaVex.Booking;
using DallaVex.Shared;
using DallaVex.CheckIn;

namespace DallaVex.Booking
{
	[XamlCompilation(XamlCompilationOptions.Skip)]
	public partial class FlyGatePaymentWebViewPage : FlyGatePaymentWebViewPageXaml
	{
        /// <summary>
        /// Optional callback run by CloseButton_Clicked after confirmation. When it is null,
        /// closing pops to the root page instead.
        /// </summary>
        Action pushToMyTrip;
		/// <summary>
		/// Any exception here is logged, and the page is still constructed. For example, url null,
		/// htmlContent "&lt;p&gt;Pay&lt;/p&gt;" and isPaymentInstruction false take the second
		/// branch.
		/// </summary>
		public FlyGatePaymentWebViewPage(string url, string htmlContent = null, bool isPaymentInstruction = false, string pnr = null, string orderId = null, Action pushToMyTrip = null) : base()
		{
			try
			{
				InitializeComponent();
				if (pushToMyTrip != null)
				{
					this.pushToMyTrip = pushToMyTrip;
				}
				this.ViewModel.PNR = pnr;
				this.ViewModel.OrderId = orderId;
				this.ViewModel.IsInstruction = isPaymentInstruction;

				if (isPaymentInstruction)
				{
					this.ViewModel.PageTitle = DallaVex.Shared.Resources.PaymentInstruction;
					this.ViewModel.IsBusy = false;
					this.ViewModel.IsNotBusy = true;
					this.ViewModel.InstructionTitle = $"{ DallaVex.Shared.Resources.YourReservationCodeIs} {pnr}";
					this.ViewModel.PNR = pnr;
					var hs = new HtmlWebViewSource();
					// A null htmlContent leaves hs.Html unset, so the instruction view gets a
					// source with no markup.
					if (htmlContent != null)
					{
						// This is a case-sensitive substring test. "<p>Pay</p>" lacks "html" and
						// becomes "<html><body><p>Pay</p></body></html>". Any text containing
						// "html" anywhere, even in plain prose, passes through unwrapped.
						if (!htmlContent.Contains("html"))
						{
							hs.Html = $"<html><body>{htmlContent}</body></html>";
						}
						else
						{
							hs.Html = htmlContent;
						}
					}
					this.PaymentInstructionWebView.Source = hs;
					
				}
				else if (htmlContent != null && url == null)
				{
					this.ViewModel.PageTitle = DallaVex.Shared.Resources.PaymentInstruction;
					this.ViewModel.IsBusy = false;
					this.ViewModel.IsNotBusy = true;
					try
					{
						// A failure to clear cookies is logged and does not stop the HTML from
						// being shown.
						DependencyService.Get<DallaVex.Shared.IClearCookies>().Clear();
					}
					catch (Exception e)
					{
						Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
					}
					var hs = new HtmlWebViewSource();
					if (!htmlContent.Contains("html"))
					{
						hs.Html = $"<html><body>{htmlContent}</body></html>";
					}
					else
					{
						hs.Html = htmlContent;
					}
					ContentWebView.Source = hs;
				}
				else
				{
					// This branch is also taken when both url and htmlContent are given, so the
					// URL wins.
					this.ViewModel.PageTitle = DallaVex.Shared.Resources.TeleBirr;
					btnClose.IconImageSource = "home_selected";
					this.ContentWebView.Source = url;
				}

				// Tapping CloseLabel only hides CloseInstructionStackLayout. The page stays open.
				var tapGestureRecognizer = new TapGestureRecognizer();
				tapGestureRecognizer.Tapped += (s, e) =>
				{
					//handle the tap
					CloseInstructionStackLayout.IsVisible = false;
				};
				//handle user input
				CloseLabel.GestureRecognizers.Add(tapGestureRecognizer);
			}
			catch (Exception e)
			{
				Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
			}
		}

		public void webOnNavigating(object sender, WebNavigatingEventArgs e)
		{
			
			// The busy state is raised on every platform except iOS. webOnEndNavigating clears it
			// on all platforms.
			if (Device.RuntimePlatform != Device.iOS)
			{
				this.ViewModel.IsBusy = true;
				this.ViewModel.IsNotBusy = false;
			}
		}
		public async void webOnEndNavigating(object sender, WebNavigatedEventArgs e)
		{
			this.ViewModel.IsBusy = false;
			this.ViewModel.IsNotBusy = true;
			if (e?.Url != null)
			{
				if (Uri.IsWellFormedUriString(e?.Url, UriKind.Absolute))
				{
					// The match is a substring test, so this path anywhere in an absolute URL,
					// including inside a query, triggers the redirect.
					if (e.Url.Contains("/redirect-paymentapi/api/Flygate/Continue"))
					{
						if (ViewModel.OrderId != null)
						{
							await ViewModel.FlyGatePurchaseRedirect();
						}
						else
						{
							// Without an OrderId the redirect is skipped, and the user only sees
							// an error toast.
							string orderIsNullMessage = DallaVex.Shared.Resources.OrderIdIsNull;
							orderIsNullMessage.ToToast(ToastNotificationType.Error);
						}
					}
				}
			}
		}

		private void BtnCopyClickAsync(object sender, EventArgs e)
		{
			try
			{
				// The clipboard calls are marshalled onto the main thread. Exceptions thrown
				// inside the lambda are not caught by the surrounding try.
				Device.BeginInvokeOnMainThread(async () =>
				{
					await Xamarin.Essentials.Clipboard.SetTextAsync(this.ViewModel.PNR);

					// The confirmation toast appears only if the clipboard reports text after the
					// copy.
					if (Xamarin.Essentials.Clipboard.HasText)
					{
						//get all text from the clipboard
						var text = await Xamarin.Essentials.Clipboard.GetTextAsync();
						DallaVex.Shared.Resources.PNRIsCopied.ToToast(ToastNotificationType.Info);
					}
				});
			}
			catch (Exception exception)
			{
				Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
			}
		}

		private async void CloseButton_Clicked(object sender, EventArgs args)
		{
			bool result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(DallaVex.Shared.Resources.AreYouSure, DallaVex.Shared.Resources.AreYouSureYourBookingProcessIsFinshed, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No);
			if (!result)
			{
				// Declining leaves the user on this page.
				return;
			}

			// The callback takes precedence, so pop-to-root runs only when no callback was
			// supplied.
			if (result && pushToMyTrip != null)
			{
				pushToMyTrip?.Invoke();
			} 
			else
			{
                await PageService.GetPageServiceInstance.OnPopToRoot();
			}

		}
	}

	/// <summary>
	/// Intermediate base class that fixes the generic view model type, so the partial page class
	/// gets a typed ViewModel.
	/// </summary>
	public class FlyGatePaymentWebViewPageXaml : BaseContentPage<FlyGatePaymentWebViewViewModel>
	{
		public FlyGatePaymentWebViewPageXaml() : base()
		{
		}
	}
}
