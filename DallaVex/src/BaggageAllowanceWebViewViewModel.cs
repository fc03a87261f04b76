/*
 * Starts the page in a loading state by setting the busy flags on construction.
 */
using DallaVex.Shared;

namespace DallaVex
{


    public class BaggageAllowanceWebViewViewModel : BaseViewModel
    {
      
        public BaggageAllowanceWebViewViewModel()
        {
            IsBusy = true;
            IsNotBusy = false;
       
        }


    }
}
