/*
 * Code-behind for the Ethiopian-flight retro claim page: on iOS it sets the page icon image first,
 * then InitializeComponent loads the XAML markup, and it adds nothing else.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using Rg.Plugins.Popup.Services;

namespace DallaVex.Booking
{
    public partial class RetroClaimOnEthiopianFlightPage : RetroClaimOnEthiopianFlightPageXaml
    {
        public RetroClaimOnEthiopianFlightPage()
        {


            if (Device.RuntimePlatform == "iOS")
            {
                IconImageSource = "selroria.png";
            }
            InitializeComponent();

        }
    }
}
