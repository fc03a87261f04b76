/*
 * Shows payment details for a cancel-and-refund request. The constructor copies the cookie
 * request, cancel response, refund flag, booking reference, last name and authentication value
 * into the view model. It then builds the XAML tree and starts Initialize, which loads the payment
 * display data under a progress overlay. Errors in either step are logged, not thrown, so the page
 * still opens with whatever data it has.
 */
using System;
using DallaVex.Booking.Models.CancelAndRefund;
using DallaVex.Booking.Models.CancelAndRefund.Cancellation;
using DallaVex.Booking.ViewModels.CancelAndRefund;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;
using Color = Xamarin.Forms.Color;
using View = Xamarin.Forms.View;


namespace DallaVex.Booking.UI.Pages.CancelAndRefund
{
    public partial class CancelAndRefundPaymentPage : CancelFlightPaymentPageXaml
    {
        public CancelAndRefundPaymentPage(CookieSabreDataRequest cookieSabreDataRequest, bool refundIsApplicable, CancelAndRefundCancelResponse cancelAndRefundCancelResponse, string PNR, string lastName, string Authentication)
        {
            try
            {
                ViewModel.CookieDataRequest = cookieSabreDataRequest;
                ViewModel.CancelAndRefundCancelResponse = cancelAndRefundCancelResponse;
                ViewModel.RefundIsApplicable = refundIsApplicable;
                ViewModel.PNR = PNR;
                ViewModel.LastName = lastName;
                ViewModel.Authentication = Authentication;
                InitializeComponent();

                // Initialize is async void, so the constructor returns before the payment data
                // arrives, and exceptions after the first await are handled inside Initialize, not
                // by this catch.
                Initialize();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        protected override async void Initialize()
        {
            try
            {
                base.Initialize();
                // The HUD object is disposed when the using block exits, including when the
                // awaited call throws.
                using (new HUD())
                {
                    //Get Payment info
                    await ViewModel.CancelAndRefundPaymentDisplay();
                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }
    }


    public class CancelFlightPaymentPageXaml : BaseContentPage<CancelAndRefundPaymentViewModel>
    {
    }
}
