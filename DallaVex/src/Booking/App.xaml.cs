using System.Threading.Tasks;
using DallaVex.Booking;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex
{
    public partial class App : Application
    {
        private static App _instance;

        public static double ScreenWidth { get; set; }
        public static double ScreenHeight { get; set; }

        public MoreMenuViewModel iOSMoreMenuViewModel { get; set; }

        // The menu view model of the shell shown as MainPage (Android).
        public SelroriaMenuViewModel selroriaMenuViewModel => (MainPage as SelroriaHomePage)?.selroriaMenuViewModel;

        public App()
        {
            InitializeComponent();
            _instance = this;
            // The resources follow the phone's language from the start (the code reads Resources.Culture).
            Bootstrapper.Localize();
            DependencyService.RegisterSingleton<IPageService>(new PageServiceHandler());
            MainPage = new SelroriaHomePage();
        }

        protected override void OnStart()
        {
            // The first start shows the walkthrough with the privacy policy (it closes itself with PopModal); later starts go to Home.
            if (Settings.Current.IsAppStartsForFirstTime == 0)
            {
                Settings.Current.IsAppStartsForFirstTime = 1;
                _ = PageService.GetPageServiceInstance.OnPushModalAsync(new WalkthroughDisplayPage(true));
            }
            _ = CheckAppVersionAsync();
        }

        /// <summary>The version check at the start: the About page offers the update the service recommends.</summary>
        async Task CheckAppVersionAsync()
        {
            var appVersionResponse = await new AppVersionService(new ApiAppVersionService()).GetLatestAppVersionInfo(Fusillade.Priority.Background, DependencyService.Get<IAppVersionProvider>()?.AppVersion,
                Device.RuntimePlatform == Device.iOS ? AppPlatform.IOS : AppPlatform.Android, "Bearer OAUTH-TOKEN");
            Models.Other.AboutGlobalVariables.GetGlobalVariablesInstance.appVersionResponse = appVersionResponse;
            Models.Other.AboutGlobalVariables.GetGlobalVariablesInstance.IsRecommendForUpdate = appVersionResponse.RecommendForUpdate;
        }

        /// <summary>
        /// The App constructed last; created on first read when none was constructed yet.
        /// </summary>
        public static App Instance => _instance ?? (_instance = new App());

        public SelectedFullFlightDetails SelectedFullFlightDetails { get; set; }
    }
}
