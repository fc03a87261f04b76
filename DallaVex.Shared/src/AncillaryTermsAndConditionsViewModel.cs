/*
 * View model for a terms page hosted in a web view. The view assigns the EvaluateJavascript,
 * GoBack and Refresh delegates, and the commands forward to them. The close command asks for
 * confirmation before leaving.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class AncillaryTermsAndConditionsViewModel : BaseViewModel
    {
        /// <summary>
        /// Supplied by the view; it takes a script and returns the script's string result.
        /// </summary>
        public Func<string, System.Threading.Tasks.Task<string>> EvaluateJavascript { get; set; }

        public Action<bool> AncillaryTermsAndConditionsConfig { get; set; }

        public Action GoBack { get; set; }

        public Action Refresh { get; set; }

        /// <summary>
        /// Expression-bodied, so each read builds a new Command. GoBack and Refresh must be
        /// assigned before these commands run, since invoking a null delegate throws.
        /// </summary>
        public ICommand GoBackCommand => new Command(() => this.GoBack.Invoke());

        public ICommand RefreshCommand => new Command(() => this.Refresh.Invoke());

        public ICommand CloseButton_Command { get; private set; }

        /// <summary>
        /// Reads the value of the element with id SupplierID through the view's script hook; the
        /// returned string is not used here.
        /// </summary>
        public ICommand EvalJS => new Command(async () => await this.EvaluateJavascript.Invoke("document.getElementById('SupplierID').value;"));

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
                SetPropertyChanged("IsBusy");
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
                SetPropertyChanged("IsNotBusy");
            }
        }

        public AncillaryTermsAndConditionsViewModel()
        {
            this.CloseButton_Command = new Command(() => this.CloseButton_Clicked());
        }

        /// <summary>
        /// Asks with a Yes/No alert and pops back to the root page only on Yes; No leaves the page
        /// open.
        /// </summary>
        private async void CloseButton_Clicked()
        {
            bool IsConfirmed = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSureYouWantToCancelThis, null, Resources.Yes, Resources.No);

            if (!IsConfirmed)
            {
                return;
            }

            await PageService.GetPageServiceInstance.OnPopToRoot();
        }
    }
}
