/*
 * Backs the flight status detail screen with one close command that asks the user to confirm
 * before going home.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using DallaVex.Shared;

namespace DallaVex.FlightStatus
{
    public class FlightStatusResultDetailViewModel : BaseViewModel
    {
        #region Commands

        public ICommand CloseButtonClicked { get; private set; }

        #endregion Commands

        #region Constructor

        public FlightStatusResultDetailViewModel()
        {
            CloseButtonClicked = new Command(async () => await CloseButton_Clicked());
        }

        #endregion Constructor

        #region EventHandlers

        /// <summary>
        /// Navigation depends on the alert's answer: Yes pops to the root page, and No leaves the
        /// navigation stack as it is.
        /// </summary>
        async Task CloseButton_Clicked()
        {
            var result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.AreYouSureYouWantToNavigateToHomePage, Resources.Yes, Resources.No);
            if (result)
                await PageService.GetPageServiceInstance.OnPopToRoot();
        }

        #endregion EventHandlers


    }
}
