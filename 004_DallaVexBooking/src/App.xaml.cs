using Services.Booking;
using Services.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class App : Application
    {
        private static App _instance;

        public App()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created on first read; the constructor never sets _instance, so separately constructed
        /// Apps differ.
        /// </summary>
        public static App Instance => _instance ?? (_instance = new App());

        public SelectedFullFlightDetails SelectedFullFlightDetails { get; set; }
    }
}
