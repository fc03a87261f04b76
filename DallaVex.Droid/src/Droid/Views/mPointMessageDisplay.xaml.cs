/*
 * Shows the outcome of a payment. The constructor binds a new view model, shows the booking
 * reference in upper case and picks the title and body text from the given status. Any status
 * other than confirmation or SDK start is shown as a failure, in the warning colour, and the
 * chosen title is repeated in the MessageTitle label.
 */
using DallaVex.Droid.Model;
using DallaVex.Droid.ViewModel;
using DallaVex.Shared;
using DallaVex.Shared.Interface.mPoint;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DallaVex.Droid.Views
{
    public partial class mPointMessageDisplay : ContentPage
    {
        private mPointMessageDisplayViewModel ViewModel;
        public mPointMessageDisplay(MPointSDKStatus mPointSDKStatus, mPointAppConstants mPointAppConstant)
        {
            InitializeComponent();
            BindingContext = ViewModel = new mPointMessageDisplayViewModel();

            ViewModel.IsBusy = false;

            // A null PNR leaves the label text null instead of throwing.
            this.lblBookingRef.Text = mPointAppConstant.PNR?.ToUpper();

            // Every status except the two named here falls to the failure branch.
            if (mPointSDKStatus == MPointSDKStatus.DisplayPaymentConfirmation)
            {
                this.Title = DallaVex.Shared.Resources.PaymentIsSuccessfull;
                this.MessageBody.Text = DallaVex.Shared.Resources.TicketHasBeenIssuedForThisBooking;
            }
            else if (mPointSDKStatus == MPointSDKStatus.SDKStarted)
            {
                this.Title = DallaVex.Shared.Resources.PaymentIsPending;
                this.MessageBody.Text = DallaVex.Shared.Resources.WeChatSDKStarted;
            }
            else
            {
                // Setting the value through the property raises the change notification, so text
                // bound to TextColor switches to the warning colour.
                ViewModel.TextColor = ViewModel.WarningTextColor;
                this.Title = DallaVex.Shared.Resources.PaymentNotSuccessfull;
                this.MessageBody.Text = DallaVex.Shared.Resources.PleaseContactEthiopianAirlinesToContinueThePaymentProcess;
            }
            // Every branch sets Title, so the label always repeats the chosen heading.
            this.MessageTitle.Text = this.Title;
        }
    }
}
