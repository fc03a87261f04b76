/*
 * Backs a web view page for buying miles, exposing busy flags to the view and a close command that
 * returns to the root page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class MilePurchaseWebViewViewModel : BaseViewModel
    {
        /// <summary>
        /// The two flags are set independently, with nothing tying them together. The constructor
        /// starts them as an opposite pair so the page opens in its loading state.
        /// </summary>
        private bool isBusy;
        private bool isNotBusy;
        public ICommand OnCloseButtonClicked { get; private set; }
        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
            set
            {
                isBusy = value;
                SetPropertyChanged("IsBusy");
            }
        }
        public bool IsNotBusy
        {
            get
            {
                return isNotBusy;
            }
            set
            {
                isNotBusy = value;
                SetPropertyChanged("IsNotBusy");
            }
        }
        public MilePurchaseWebViewViewModel()
        {
            IsBusy = true;
            IsNotBusy = false;
            OnCloseButtonClicked = new Command(async () => await OnCloseButton_Clicked());
        }

        private async Task OnCloseButton_Clicked()
        {
            try
            {
                // Navigation errors are logged rather than thrown, because the command lambda
                // awaits this task.
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }
    }
}
