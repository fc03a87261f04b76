/*
 * Backs a baggage tracking page that starts in a loading state, with IsBusy true and IsNotBusy
 * false. Both setters raise change notifications so the view can update when either value changes.
 * The close command pops navigation back to the root page and logs any failure instead of
 * throwing.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Booking;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex
{
    public class BaggageTrackingViewModel : BaseViewModel
    {
        private bool isBusy;
        private bool isNotBusy;

        public ICommand OnCloseButtonClicked { get; private set; }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                SetPropertyChanged();
            }
        }

        public bool IsNotBusy
        {
            get { return isNotBusy; }
            set
            {
                isNotBusy = value;
                SetPropertyChanged();
            }
        }

        public BaggageTrackingViewModel()
        {
            IsBusy = true;
            IsNotBusy = false;
            OnCloseButtonClicked = new Command(async () => await OnCloseButton_Clicked());
        }

        private async Task OnCloseButton_Clicked()
        {
            try
            {
                // This returns to the root page, not one page back, so every page pushed above it
                // is also removed.
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex,this.GetType().FullName);
            }
        }
    }
}
