/*
 * Exposes a bindable command that awaits the shared page service instance's pop, taking the user
 * back from the flight status view.
 */
using System;
using DallaVex.Shared;
using Xamarin.Forms;
using System.Windows.Input;

namespace DallaVex.FlightStatus
{
    public class FlightStatusViewModel : BaseViewModel
    {
        public ICommand OnGoToHomeCommand { get; private set; }

        public FlightStatusViewModel()
        {
            OnGoToHomeCommand = new Command(async () =>
            {
                await PageService.GetPageServiceInstance.OnPopAsync();
            });
        }
    }
}
