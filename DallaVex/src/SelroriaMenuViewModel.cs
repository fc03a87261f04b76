/*
 * Holds the flyout's loyalty title, login flag and menu entries. Each entry carries a MenuItemName
 * that is turned into a Shell route string on tap. The login flag is computed once, in the
 * constructor. PrepareSelroriaMenuItems (also reachable through its command) rebuilds the title
 * and list from that stored flag and does not re-read Settings.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex
{
    /// <summary>
    /// The flyout of SelroriaHomePage: the loyalty title, the login state and the menu entries whose
    /// PropertyName is the Shell route they open.
    /// </summary>
    public class SelroriaMenuViewModel : BaseViewModel
    {
        private string selroRiaTitle;
        private bool isUserLoggedIn;
        private ObservableCollection<SelroriaMenuItem> selroriaMenuItems;

        #region Properties

        public string SelroRiaTitle
        {
            get { return selroRiaTitle; }
            set
            {
                selroRiaTitle = value;
                // The string passed must match the property name exactly, or bound views will not
                // refresh.
                SetPropertyChanged("SelroRiaTitle");
            }
        }

        public bool IsUserLoggedIn
        {
            get { return isUserLoggedIn; }
            set
            {
                isUserLoggedIn = value;
                SetPropertyChanged("IsUserLoggedIn");
            }
        }

        public ObservableCollection<SelroriaMenuItem> SelroriaMenuItems
        {
            get { return selroriaMenuItems; }
            set
            {
                selroriaMenuItems = value;
                SetPropertyChanged("SelroriaMenuItems");
            }
        }

        public ICommand PrepareSelroriaMenuItemsCommand { private set; get; }
        public ICommand SelroRiaCommand { private set; get; }
        public ICommand MenuItemTappedCommand { private set; get; }

        #endregion

        public SelroriaMenuViewModel()
        {
            PrepareSelroriaMenuItemsCommand = new Command(() => PrepareSelroriaMenuItems());
            // The target is chosen at tap time from the current IsUserLoggedIn: LandingPage when
            // logged in, the login page otherwise.
            SelroRiaCommand = new Command(async () => await GoToRouteAsync(IsUserLoggedIn ? MenuItemName.LandingPage : MenuItemName.SelroRiaLoginPage));
            MenuItemTappedCommand = new Command<SelroriaMenuItem>(async (item) => await GoToRouteAsync(item.PropertyName));
            // Logged in means a non-empty FlyerID and a stored LoginType string that differs from
            // the name of LoginType.withOutLogin. With Settings.Current null, FlyerID reads as
            // null, so the flag is false.
            IsUserLoggedIn = !string.IsNullOrEmpty(Settings.Current?.FlyerID) && Settings.Current?.LoginType != Enum.GetName(typeof(LoginType), LoginType.withOutLogin);
            // Runs once here so the title and list exist before the view first binds.
            PrepareSelroriaMenuItems();
        }

        /// <summary>
        /// Sets the loyalty title from the login state and lists the menu entries.
        /// </summary>
        public void PrepareSelroriaMenuItems()
        {
            try
            {
                // The title is MyProfile only when logged in with a LoginType other than
                // Microsoft. A user logged in through Microsoft, or not logged in at all, sees
                // Selroria.
                SelroRiaTitle = IsUserLoggedIn && Settings.Current?.LoginType != Enum.GetName(typeof(LoginType), LoginType.Microsoft) ? Resources.MyProfile : Resources.Selroria;
                // The collection is replaced as a whole, which raises one change notification for
                // SelroriaMenuItems instead of one per added entry.
                SelroriaMenuItems = new ObservableCollection<SelroriaMenuItem>
                {
                    new SelroriaMenuItem(Translate("SubscriptionOffer"), MenuItemName.SubscriptionToOffersWebViewPage),
                    new SelroriaMenuItem(Translate("PlusGrade"), MenuItemName.PlusGradePage),
                    new SelroriaMenuItem(Translate("TravelBank"), MenuItemName.TravelBankPage),
                    new SelroriaMenuItem(Translate("HealthAndVisa"), MenuItemName.HealthandVisa),
                    new SelroriaMenuItem(Translate("Covid19_Update"), MenuItemName.Covid19_Update, null, true),
                    new SelroriaMenuItem(Translate("ImportantLinks"), MenuItemName.ImportantLinksPage),
                    new SelroriaMenuItem(Translate("Settings"), MenuItemName.SettingsPage),
                    new SelroriaMenuItem(Translate("About"), MenuItemName.AboutPage),
                };
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        private static string Translate(string key)
        {
            // With no ILocalize registered the culture argument is null, and ResourceManager then
            // uses the current UI culture. A key missing from the resources is shown as the key
            // itself, for example "PlusGrade".
            return Resources.ResourceManager.GetString(key, DependencyService.Get<ILocalize>()?.GetCurrentCultureInfo()) ?? key;
        }

        /// <summary>
        /// Closes the flyout and opens the route named after the menu entry.
        /// </summary>
        private async Task GoToRouteAsync(MenuItemName route)
        {
            try
            {
                // Without a Shell there is nowhere to navigate, so the tap is silently ignored.
                if (Shell.Current == null)
                {
                    return;
                }
                // The flyout is closed before navigation starts, so it is not left open over the
                // new page.
                Shell.Current.FlyoutIsPresented = false;
                // The route is the enum member's name, so every Shell route must be registered
                // under exactly those names.
                await Shell.Current.GoToAsync(Enum.GetName(typeof(MenuItemName), route));
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
