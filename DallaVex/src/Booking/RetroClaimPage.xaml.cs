/*
 * Loads the tabbed page from its XAML, applies an icon and white bar colors on iOS only, then adds
 * two tab pages.
 */
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class RetroClaimPage : TabbedPage
    {
        public RetroClaimPage()
        {
            InitializeComponent();
            if (Device.RuntimePlatform == "iOS")
            {
                IconImageSource = "selroria.png";
                BarBackgroundColor = Color.White;
                SelectedTabColor = Color.White;
            }

            // These tabs are added after InitializeComponent, so they follow any children the
            // markup declares, in this order.
            Children.Add(new RetroClaimOnEthiopianFlightPage());
            Children.Add(new RetroClaimOnPartnerFlightPage());
        }
    }
}
