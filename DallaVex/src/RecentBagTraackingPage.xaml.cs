using System.Threading.Tasks;
using DallaVex.Shared.Services;
using Xamarin.Forms;

namespace DallaVex
{
    public partial class RecentBagTrackingPage : RecentBagTrackingPageXaml
    {
        public RecentBagTrackingPage()
        {
            InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
            {
                this.IconImageSource = "recent.png";
                BarTextColor = Color.White;
            }

        }
        /// <summary>
        /// A tapped row is the list's selected item (bound to SelectedItem); the view model opens
        /// its detail.
        /// </summary>
        void RecentBagTrackingOnTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.ItemSelectedCommand.Execute(null);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs initialization on a background thread so the page is not blocked; exceptions
            // are not observed.
            Task.Run(async () =>
            {
                await ViewModel.Initialize();

            });

        }
    }
}
