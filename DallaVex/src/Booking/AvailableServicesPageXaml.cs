/*
 * Page typed on AvailableServicesViewModel through its generic base, adding no setup of its own.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class AvailableServicesPageXaml : BaseContentPage<AvailableServicesViewModel>
    { 
        public AvailableServicesPageXaml()
        {
        }
    }
}
