/*
 * View model whose only work is to set the inherited busy flags on construction, marking it busy.
 */
using System.Net.Http;
using DallaVex.Shared;
using Xamarin.Forms;
using Akavache;
using System.Reactive.Linq;

namespace DallaVex.Booking
{
    public class PreferenceWebViewViewModel : BaseViewModel
    {
    

        public PreferenceWebViewViewModel()
        {
            IsBusy = true;
            IsNotBusy = false;
        }       
       

     

    }
}
