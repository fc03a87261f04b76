/*
 * View model for the check-in tabbed page; its single command pops the current page to go back
 * home.
 */
using System;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckIn
{
    public class CheckInTabbedPageViewModel : BaseViewModel
    {
        public ICommand OnGoToHomeCommand { get; private set; }
        public CheckInTabbedPageViewModel()
        {
            OnGoToHomeCommand = new Command(async () => { await PageService.GetPageServiceInstance.OnPopAsync(); });
        }
    }
}
