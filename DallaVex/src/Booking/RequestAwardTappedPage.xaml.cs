/*
 * Loads the tabbed page from its XAML; on iOS only, it sets both the tab bar background and the
 * selected-tab color to white.
 */
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class RequestAwardTappedPage : TabbedPage
    {
        public RequestAwardTappedPage()
        {
            InitializeComponent();
            if (Device.RuntimePlatform == "iOS")
            {
                BarBackgroundColor = Color.White;
                SelectedTabColor = Color.White;
            }
        }
    }
}
