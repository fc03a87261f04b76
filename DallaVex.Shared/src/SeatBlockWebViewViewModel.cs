/*
 * Drives a seat-block web page through delegates that the view assigns: the back, refresh and
 * script commands call GoBack, Refresh and EvaluateJavascript when they run. The close command
 * asks for confirmation and then returns to the root page. IsBusy and IsNotBusy are separate
 * flags, so setting one does not change the other.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class SeatBlockWebViewViewModel : BaseViewModel
    {
        /// <summary>
        /// Each read of this property builds a new Command that calls the GoBack delegate set at
        /// the time it runs, so the view must assign GoBack first.
        /// </summary>
        public ICommand GoBackCommand
        {
            get
            {
                return new Command(() =>
                {
                   
                   
                    GoBack();
                });
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return new Command(() =>
                {
                    
                    


                    Refresh();
                });
            }
        }

        /// <summary>
        /// The view assigns this to run script in its web page. EvalJS reads the SupplierID
        /// element's value through it and discards the returned string.
        /// </summary>
        public Func<string, Task<string>> EvaluateJavascript { get; set; }

        public Action<bool> SeatBlockConfig { get; set; }
        public Action GoBack { get; set; }
        public Action Refresh { get; set; }

        public ICommand CloseButton_Command { get; private set; }

        public ICommand EvalJS
        {
            get
            {
                return new Command(async () =>
                {
                    var script = "document.getElementById('SupplierID').value;";
                    await EvaluateJavascript(script);
                });
            }
        }

        private bool isBusy;

        public bool IsBusy
        {
            get => isBusy;
            set
            {
                isBusy = value;
                SetPropertyChanged(nameof(IsBusy));
            }
        }
        private bool isNotBusy;

        public bool IsNotBusy
        {
            get => isNotBusy;
            set
            {
                isNotBusy = value;
                SetPropertyChanged(nameof(IsNotBusy));
            }
        }

        public SeatBlockWebViewViewModel()
        {

            CloseButton_Command = new Command(() => CloseButton_Clicked());

        }

        /// <summary>
        /// Pops to the root page only when the user answers Yes; answering No leaves the page open.
        /// </summary>
        async void CloseButton_Clicked()
        {
            if (await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSureYouWantToCancelThis, null, Resources.Yes, Resources.No))
            {
                    await PageService.GetPageServiceInstance.OnPopToRoot();
                
                
               
            }
        }
    }
}
