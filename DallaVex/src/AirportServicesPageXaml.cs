/*
 * Non-generic page class fixing BaseContentPage's view model to AirportServicesViewModel.
 */
namespace DallaVex
{
    using DallaVex.Shared;

    public class AirportServicesPageXaml : BaseContentPage<AirportServicesViewModel>
    {
        public AirportServicesPageXaml()
        {
        }
    }
}
