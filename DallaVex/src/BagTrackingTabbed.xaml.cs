using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex
{
    /// <summary>
    /// Bag tracking in two tabs: track a bag by tag and flight, and the recent searches kept on
    /// the device.
    /// </summary>
    public partial class BagTrackingTabbed : TabbedPage
    {
        public BagTrackingTabbed()
        {
            InitializeComponent();
            BarBackgroundColor = Color.White;
            Children.Add(new BagTracking() { Title = Shared.Resources.BagTracking });
            Children.Add(new RecentBagTrackingPage() { Title = Shared.Resources.Recent });
        }
    }
}
