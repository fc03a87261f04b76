/*
 * Sets up a login page: its constructors copy the caller's flags and success callbacks onto
 * LoginViewModel, inflate the XAML and turn on the remember-me switch. They then call Initialize,
 * which runs the base setup and then PrepareViewModelCommand. The FlyerID constructor instead sets
 * IsRememberMe and prefills UserName without calling Initialize. While the page is shown it
 * listens for a MemberId message from MembershipResetViewModel to fill in the user name.
 */
using System;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
	public partial class LoginPage : LoginPageXaml
	{
        IAnalytics firebaseAnalytics = DependencyService.Get<IAnalytics>();

        /// <summary>
        /// View model values are set before InitializeComponent here, whereas the passenger-details
        /// constructor sets most of them after it. The optional callbacks and upgrade offer default
        /// to null.
        /// </summary>
        public LoginPage(bool isFromBooking, Action<bool> onSuccessfulLoggedIn, bool isDirectFromLogin, bool isFromMyReservation = false, GetUpgradeOfferResponse getUpgradeOfferResponse = null, Action<bool, CookieSabreDataRequest> onSuccessfulLoggedInFrom = null)
        {
            ViewModel.IsFromBooking = isFromBooking;
            ViewModel.IsDirectFromSelroRiaLogin = isDirectFromLogin;
            ViewModel.OnSuccessfulLoggedIn = onSuccessfulLoggedIn;
            ViewModel.IsFromMyReservation = isFromMyReservation;
            ViewModel.GetUpgradeOfferResponse = getUpgradeOfferResponse;
            ViewModel.OnSuccessfulLoggedInFrom = onSuccessfulLoggedInFrom;

            InitializeComponent();
            RememberMeSwitch.IsToggled = true;
            Initialize();
        }

        public LoginPage(bool isFromPassengerDetails, Action<bool> onSuccessfulLoggedIn)
        {
            InitializeComponent();

            ViewModel.OnSuccessfulLoggedIn = onSuccessfulLoggedIn;
            RememberMeSwitch.IsToggled = true;
            ViewModel.IsFromBooking = isFromPassengerDetails;
            continueAsGust.IsVisible = false; // To make the button invisible in case of continueAsGust called from passengerDeatils page
            Initialize();
        }

        /// <summary>
        /// Does not call Initialize, so PrepareViewModelCommand is not executed for pages built
        /// this way.
        /// </summary>
        public LoginPage(string FlyerID)
        {
            ViewModel.IsFromBooking = false;
            ViewModel.IsRememberMe = true;
            InitializeComponent();
            ViewModel.UserName = FlyerID;
        }

        /// <summary>
        /// Direct login with no success callback.
        /// </summary>
        public LoginPage()
        {
            ViewModel.IsFromBooking = false;
            ViewModel.IsDirectFromSelroRiaLogin = true;
            ViewModel.OnSuccessfulLoggedIn = null;
            InitializeComponent();
            RememberMeSwitch.IsToggled = true;
            Initialize();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The subscription is removed only after a non-null member id arrives, which then
            // replaces UserName. Null messages leave it active.
            MessagingCenter.Subscribe<MembershipResetViewModel, string>(this, "MemberId", (sender, arg) =>
            {
                if (arg != null)
                {
                    ViewModel.UserName = arg;
                    MessagingCenter.Unsubscribe<MembershipResetViewModel, string>(this, "MemberId");
                }

            });
           
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }


        /// <summary>
        /// Base setup runs first, then the command prepares the view model with a null parameter.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            ViewModel.PrepareViewModelCommand.Execute(null);
        }
    }
}
