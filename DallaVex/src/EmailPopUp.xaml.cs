/*
 * Shows a popup where the user types an email address, which is passed to a callback supplied by
 * whoever opens the popup. Tapping the gesture area pops the popup off the shared PopupNavigation
 * stack; sending does not close it. Errors in either handler are logged, not rethrown.
 */
using System;
using DallaVex.Shared;
using Rg.Plugins.Popup.Services;
using DallaVex.Shared.UI.Templates;
using Xamanimation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailPopUp : Rg.Plugins.Popup.Pages.PopupPage
    {
        System.Action<string> EmailTransitVoucherAction { get; set; }
        string EmailAddress { get; set; }
        public EmailPopUp(Action<string> _emailTransitVoucherAction) 
        {
            InitializeComponent();
            EmailTransitVoucherAction = _emailTransitVoucherAction;
        }


        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                PopupNavigation.Instance.PopAsync();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// With no text yet, the box is filled with a single space and the callback is skipped; a
        /// second click then passes that space on. Any other text, even empty, goes to the callback
        /// as is.
        /// </summary>
        void EmailTransitVoucher_Clicked(object sender, EventArgs e) 
        {
            try
            {
                if(emailText.Text!=null)
                EmailTransitVoucherAction(emailText.Text);
                else
                 emailText.Text = " ";
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

    }

}
