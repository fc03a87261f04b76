/*
 * Home screen view model. It exposes four commands, each of which pushes a newly created page
 * through the shared page service, plus a fixed list of promotions. The constructor wires the
 * commands, reports the screen name to the analytics service when one is registered, and fills
 * PromotionList. The flight status command builds a three-tab page whose tab order and flow
 * direction follow the language flow-direction setting, and it logs any exception instead of
 * letting it escape.
 */
using DallaVex.Booking;
using DallaVex.CheckInUpgrade;
using DallaVex.FlightStatus;
using DallaVex.Shared;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex
{
    public class HomePageViewModel : BaseViewModel
    {

        ObservableCollection<Promotion> _promotionList;
        /// <summary>
        /// Resolved through DependencyService when the field is initialised; it is null when no
        /// IAnalytics implementation is registered, which is why the constructor checks it.
        /// </summary>
        IAnalytics firebaseAnalytics = Xamarin.Forms.DependencyService.Get<IAnalytics>();
        /// <summary>
        /// Chains to the main constructor with a null page service.
        /// </summary>
        public HomePageViewModel() : this(null)
        {
        }

        public HomePageViewModel(IPageService _pageService = null)
        {
            OnBookAFlightButtonClickedCommand = new Command((vm) => OnBookAFlightButton_Clicked());
            OnCheapFareButtonClickedCommand = new Command((vm) => OnCheapFareButton_Clicked());
            OnCheckInButtonClickedCommand = new Command((vm) => OnCheckInButton_Clicked());
            OnFlightStatusButtonClickedCommand = new Command((vm) => OnFlightStatusButton_Clicked());
            if (firebaseAnalytics != null)
            {
                firebaseAnalytics.SetScreenName(ScreenNames.HomePage, this.GetType().Name);
            }
            // Fixed promotion entries whose images are referenced by file name; nothing here loads
            // them from a service.
            PromotionList = new ObservableCollection<Promotion>()
            {
                new Promotion() {ImageName="jnb.jpg",Location="Johannesburg", FromDate="From Tue, Mar 29 2017",Price="Price $2,300"},
                new Promotion() {ImageName="dxb.jpg",Location="Dublin",  FromDate="From Tue, Mar 29 2017",Price="Price $2,300"},
                new Promotion() { ImageName = "krt.jpg",Location="Khartoum", FromDate="From Tue, Mar 29 2017",Price="Price $2,300"},
                new Promotion() { ImageName = "bom.jpg",Location="Mumbai ", FromDate="From Tue, Mar 29 2017",Price="Price $2,300"}
            };
        }
        public ObservableCollection<Promotion> PromotionList
        {
            get { return _promotionList; }
            set { SetPropertyChanged(ref _promotionList, value); }
        }

        public ICommand OnBookAFlightButtonClickedCommand { get; private set; }
        public ICommand OnCheapFareButtonClickedCommand { get; private set; }
        public ICommand OnCheckInButtonClickedCommand { get; private set; }
        public ICommand OnFlightStatusButtonClickedCommand { get; private set; }
        /// <summary>
        /// Each handler is async void and creates a new page instance on every tap, so repeated
        /// taps push repeated pages. Only the flight status handler catches exceptions.
        /// </summary>
        public async void OnBookAFlightButton_Clicked()
        {
            var page = new FlightBookingPage();
            await PageService.GetPageServiceInstance.OnPushAsync(page);
        }

        public async void OnCheapFareButton_Clicked()
        {
            var page = new MyReservationListPage();
            await PageService.GetPageServiceInstance.OnPushAsync(page);
        }
        public async void OnCheckInButton_Clicked()
        {
            var page = new CheckInTabbedPage();
            await PageService.GetPageServiceInstance.OnPushAsync(page);
        }
        public async void OnFlightStatusButton_Clicked()
        {
            // Exceptions from building the tabs or from the push are logged rather than rethrown,
            // because an async void method has no caller to receive them.
            try
            {
                TabbedPage tabbedFlightStatusPage = new TabbedPage { Title = Resources.FlightStatus, BarBackgroundColor = Color.White };
                var flightNumberPage = new FlightStatusByFlightNumber { Title = Resources.FlightNumber, BarBackgroundColor = Color.White };
                var routePage = new FlightStatusByRoute { Title = Resources.Route, BarBackgroundColor = Color.White };
                var trackingFlight = new FlightStatusTrackingPage { Title = Resources.TrackingFlight, BarBackgroundColor = Color.White };
                tabbedFlightStatusPage.BarBackgroundColor = Color.White;
                // The setting is compared with the enum member's name as a string. A null
                // Settings.Current gives null, which does not match, so left-to-right is used.
                if (Settings.Current?.LanguageFlowDirection == System.Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RightToLeft))
                {
                    // For right-to-left the tabs are added in reverse, tracking, route, then
                    // flight number, paired with a RightToLeft flow direction.
                    tabbedFlightStatusPage.Children.Add(trackingFlight);
                    tabbedFlightStatusPage.Children.Add(routePage);
                    tabbedFlightStatusPage.Children.Add(flightNumberPage);
                    tabbedFlightStatusPage.FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    tabbedFlightStatusPage.Children.Add(flightNumberPage);
                    tabbedFlightStatusPage.Children.Add(routePage);
                    tabbedFlightStatusPage.Children.Add(trackingFlight);
                    tabbedFlightStatusPage.FlowDirection = FlowDirection.LeftToRight;
                }
                await PageService.GetPageServiceInstance.OnPushAsync(tabbedFlightStatusPage);
            }
            catch (Exception exc)
            {
                // The log key joins the full type name with the short type name, giving for
                // example "DallaVex.HomePageViewModel.HomePageViewModel".
                exc.ErrorLog(this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
