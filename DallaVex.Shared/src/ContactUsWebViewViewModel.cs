/*
 * Supports a web view page with two busy flags and a close command that awaits the page service's
 * OnPopToRoot. The flags start as busy true and not-busy false. They are stored separately and
 * nothing here keeps them opposite, so any code that changes one must set the other too.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class ContactUsWebViewViewModel : BaseViewModel
    {
        public ICommand OnCloseButtonClicked { get; private set; }
        bool isBusy;
        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
            set
            {
                isBusy = value;
                SetPropertyChanged(nameof(IsBusy));
            }
        }
        bool isNotBusy;
        public bool IsNotBusy
        {
            get
            {
                return isNotBusy;
            }
            set
            {
                isNotBusy = value;
                SetPropertyChanged(nameof(IsNotBusy));
            }
        }
        public ContactUsWebViewViewModel()
        {
            IsBusy = true;
            IsNotBusy = false;
            OnCloseButtonClicked = new Command(async () => await OnCloseButton_Clicked());
        }

        private async Task OnCloseButton_Clicked()
        {
            try
            {
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
            catch (Exception ex)
            {
                // Failures are logged with only the type's full name.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }
}
