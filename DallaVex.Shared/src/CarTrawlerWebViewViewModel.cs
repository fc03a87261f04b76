/*
 * Supports a web view page whose close command first shows a Yes/No alert through the page
 * service. No leaves the page in place, and Yes awaits OnPopToRoot.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class CarTrawlerWebViewViewModel : BaseViewModel
    {
        public CarTrawlerWebViewViewModel()
        {
            OnCloseButtonClickedCommand = new Command(() => CloseButton_Clicked());
        }

        public ICommand OnCloseButtonClickedCommand { get; private set; }

        /// <summary>
        /// Because the method is async void, errors cannot reach the Command that calls it, so the
        /// catch logs them here.
        /// </summary>
        public async void CloseButton_Clicked()
        {
            try
            {
                bool response = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.AreYouSureYourBookingProcessIsFinshed, Resources.Yes, Resources.No);
                if (!response)
                {
                    return;
                }
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
