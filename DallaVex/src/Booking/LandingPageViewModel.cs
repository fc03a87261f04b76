/*
 * Fills a loyalty member's dashboard from the login response, falling back to the values kept in
 * Settings, then fetches expiring miles and recent activity from the SelroRia service. The
 * constructor wires every navigation and action command once. The page sets UserLoginResponse and
 * then calls PrepareLandingPageViewModel. The membership card and activity views make their own
 * service calls, and LogOut clears stored user data before returning to the root page. All async
 * work logs its exceptions instead of letting them escape.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Fusillade;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Member landing page after a loyalty login: name, tier, miles, progress to the next tier,
    /// miles expiring and the latest activities, and the member's actions (award request, log out).
    /// </summary>
    public class LandingPageViewModel : BaseViewModel
    {
        ISelroRiaService _iSelroRiaService;
        string titleAndFirstName;
        string flyerID;
        string currentTierLevel;
        string nextTierLevel;
        int awardMiles;
        int statusMiles;
        int statusMilesForTheNextTier;
        double nextTierLevelPercentage;
        ObservableCollection<TierPoint> milesExpiringList;
        ObservableCollection<RecentActivity> recentActivityList;

        public LandingPageViewModel()
        {
            // One service instance serves the landing load, the card request and the activity page
            // for the life of this view model.
            _iSelroRiaService = new SelroRiaService(new ApiSelroRiaService());
            // Both lists start empty, so bindings have a collection before the load finishes. They
            // stay empty when FlyerID is missing.
            MilesExpiringList = new ObservableCollection<TierPoint>();
            RecentActivityList = new ObservableCollection<RecentActivity>();
            // Each command wraps an async lambda that Command does not await. A second tap can
            // therefore start another run while the first is still pending.
            CloseCommand = new Command(async () => await PageService.GetPageServiceInstance.OnPopToRoot());
            RequestAwardCommand = new Command(async () => await PageService.GetPageServiceInstance.OnPushAsync(new RequestAwardTappedPage()));
            LogOutCommand = new Command(async () => await LogOut());
            ViewDigitalMembershipCardCommand = new Command(async () => await ViewDigitalMembershipCard());
            ChangePasswordCommand = new Command(async () => await PageService.GetPageServiceInstance.OnPushAsync(new ChangePasswordPage()));
            RetroClaimCommand = new Command(async () => await PageService.GetPageServiceInstance.OnPushAsync(new RetroClaimPage()));
            CommunicationPreferenceCommand = new Command(async () => await PageService.GetPageServiceInstance.OnPushAsync(new CommunicationPreferencePage()));
            RecentActivityCommand = new Command(async () => await ViewRecentActivity());
        }

        /// <summary>
        /// The caller sets this before PrepareLandingPageViewModel. When it is null, every
        /// displayed value comes from Settings.Current.
        /// </summary>
        public UserLoginRes UserLoginResponse { get; set; }

        public string TitleAndFirstName { get => titleAndFirstName; set => SetPropertyChanged(ref titleAndFirstName, value); }
        public string FlyerID { get => flyerID; set => SetPropertyChanged(ref flyerID, value); }
        public string CurrentTierLevel { get => currentTierLevel; set => SetPropertyChanged(ref currentTierLevel, value); }
        public string NextTierLevel { get => nextTierLevel; set => SetPropertyChanged(ref nextTierLevel, value); }
        public int AwardMiles { get => awardMiles; set => SetPropertyChanged(ref awardMiles, value); }
        public int StatusMiles { get => statusMiles; set => SetPropertyChanged(ref statusMiles, value); }
        public int StatusMilesForTheNextTier { get => statusMilesForTheNextTier; set => SetPropertyChanged(ref statusMilesForTheNextTier, value); }
        /// <summary>
        /// Progress to the next tier as a 0..1 fraction (the canvas draws it).
        /// </summary>
        public double NextTierLevelPercentage { get => nextTierLevelPercentage; set => SetPropertyChanged(ref nextTierLevelPercentage, value); }
        public ObservableCollection<TierPoint> MilesExpiringList { get => milesExpiringList; set => SetPropertyChanged(ref milesExpiringList, value); }
        public ObservableCollection<RecentActivity> RecentActivityList { get => recentActivityList; set => SetPropertyChanged(ref recentActivityList, value); }

        public ICommand CloseCommand { get; }
        public ICommand RequestAwardCommand { get; }
        public ICommand LogOutCommand { get; }
        public ICommand ViewDigitalMembershipCardCommand { get; }
        public ICommand ChangePasswordCommand { get; }
        public ICommand RetroClaimCommand { get; }
        public ICommand CommunicationPreferenceCommand { get; }
        public ICommand RecentActivityCommand { get; }

        /// <summary>
        /// Shows the login result (or the member saved in Settings when opened from the menu),
        /// then loads the miles expiring and the five latest activities.
        /// </summary>
        public async Task PrepareLandingPageViewModel()
        {
            try
            {
                // The fallbacks apply field by field. A login whose Name is null still supplies
                // its other fields, while the name alone comes from Settings.
                var login = UserLoginResponse;
                // Trim removes the space left when one part is empty, so a missing title with
                // first name X gives "X" rather than " X".
                TitleAndFirstName = $"{login?.TitleValue ?? Settings.Current.Title} {login?.Name ?? Settings.Current.FirstName}".Trim();
                FlyerID = login?.FlyerID ?? Settings.Current.FlyerID;
                CurrentTierLevel = login?.CurrentTierLevel ?? Settings.Current.CurrentTierLevel;
                NextTierLevel = login?.NextTierLevel ?? Settings.Current.NextTierLevel;
                AwardMiles = login?.CurrentAwardPoints ?? Settings.Current.AwardMiles;
                StatusMiles = login?.CurStatusMiles ?? Settings.Current.CurStatusMiles;
                StatusMilesForTheNextTier = login?.NextStatusMiles ?? Settings.Current.StatusMilesForTheNextTier;
                // The fraction is clamped to 0..1. For example, 1.4 becomes 1 and -0.2 becomes 0,
                // so the canvas never draws past full or below empty.
                NextTierLevelPercentage = Math.Max(0, Math.Min(1, login?.Percentage ?? Settings.Current.CompletedProfilePercentage));

                // Without a flyer id neither service call is made, and both lists keep whatever
                // they already held.
                if (string.IsNullOrEmpty(FlyerID))
                    return;

                var expiry = await _iSelroRiaService.GetMyExpiryStatusAsync(new MyStatusReq { FlyerID = FlyerID }, Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                // A null response or a null TierPoint array yields an empty list instead of
                // keeping the old rows.
                MilesExpiringList = new ObservableCollection<TierPoint>(expiry?.TierPoint ?? new TierPoint[0]);

                // The two calls run one after the other. If the activity call throws,
                // MilesExpiringList already holds the new expiry data while RecentActivityList
                // keeps its old rows.
                var activities = await _iSelroRiaService.GetActivitiesAsync(new ActivityReq { FlyerID = FlyerID, TimeInterval = 12 }, Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                var list = new ObservableCollection<RecentActivity>();
                // Null activities are dropped, and the rest are sorted newest first by activity
                // date and cut to five. Ties keep the service's order, because OrderByDescending
                // is a stable sort.
                foreach (var item in (activities?.Activities ?? new System.Collections.Generic.List<ActivitySelroRia>()).Where(x => x != null).OrderByDescending(x => x.activityDateField).Take(5))
                {
                    // Description repeats the definition with the date in a fixed invariant
                    // pattern (day, short month, year, 24-hour time), so it reads the same in
                    // every culture.
                    list.Add(new RecentActivity
                    {
                        ActivitySequence = item.actSeqField,
                        Name = item.definitionField,
                        Description = $"{item.definitionField} On {item.activityDateField.ToString("dd MMM yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture)}",
                        AwardedMile = item.awardPointsField
                    });
                }
                // The whole collection is swapped in one assignment, so the view gets one property
                // change instead of one per row.
                RecentActivityList = list;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Asks the service for the member's card and shows it; a refusal shows the service's message.
        /// </summary>
        async Task ViewDigitalMembershipCard()
        {
            try
            {
                // The HUD stays up until the card page has been pushed, because the push is
                // awaited inside the using block.
                using (new HUD())
                {
                    // Name and surname use the same login-then-Settings fallback as the header.
                    // The id and tier reuse the values already displayed.
                    var card = await _iSelroRiaService.ViewMembershipCardAsync(Priority.UserInitiated, new DallaVex.Shared.Models.User.ViewMembershipCardRequest
                    {
                        memberId = FlyerID,
                        name = UserLoginResponse?.Name ?? Settings.Current.FirstName,
                        surName = UserLoginResponse?.Surname ?? Settings.Current.LastName,
                        tierLevel = CurrentTierLevel
                    }, "Bearer OAUTH-TOKEN");
                    // Only ImageUrl decides success. A null card passes a null message to
                    // StatusNotOkMessage.
                    if (string.IsNullOrEmpty(card?.ImageUrl))
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(card?.Message);
                        return;
                    }
                    await PageService.GetPageServiceInstance.OnPushAsync(new ViewDigitalMembershipCardPage(card, true));
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Loads the member's activities of the last twelve months and shows them on their own page.
        /// </summary>
        async Task ViewRecentActivity()
        {
            try
            {
                // Unlike the landing load, the full twelve-month response goes to the page as it
                // is, with no filtering, sorting or HUD.
                var activities = await _iSelroRiaService.GetActivitiesAsync(new ActivityReq { FlyerID = FlyerID, TimeInterval = 12 }, Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                await PageService.GetPageServiceInstance.OnPushAsync(new RecentActivityPage(activities));
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        async Task LogOut()
        {
            try
            {
                // The dialog returns true for Yes. Any other answer leaves the session untouched.
                bool isResponse = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(DallaVex.Shared.Resources.AccountLogout, DallaVex.Shared.Resources.AreYouSureYouWantToLogout, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No);
                if (!isResponse)
                    return;
                // User data is cleared before the login state is switched and before navigation,
                // so the stored user information is gone by the time the root page shows.
                IAccount account = new Account();
                account.ClearUserInformation();
                PageService.GetPageServiceInstance.OnLogInAndLogout(false);
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// One row of the recent activity list.
        /// </summary>
        public class RecentActivity
        {
            public string ActivitySequence { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
            public string AwardedMile { get; set; }
        }
    }
}
