/*
 * Backs a settings screen. It builds a two-entry list of settings, default airport and language,
 * from the stored values in Shared.Settings.Current. When the user picks an entry, a modal picker
 * opens, and its callback writes the choice back to the stored settings and to the matching list
 * entry through UpdateSettingList. The selection handler also covers deployment environment,
 * endpoint switching and exit, which the list built here does not contain. PrepareLanguageSetting
 * has to finish before the language picker opens for the server-supplied language order to apply;
 * otherwise the fixed list is shown.
 */
using Akavache;
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex
{
    /// <summary>
    /// View model whose state is mostly read from, and written back to, the shared settings object.
    /// Most of its public properties raise change notifications through SetPropertyChanged so that
    /// bound views refresh.
    /// </summary>
    public class SettingsViewModel : BaseViewModel
    {
        public bool ShowCustomNotifLocalLanguage { get; set; }
        #region Declarations
        private ObservableCollection<Setting> settings;
        /// <summary>
        /// Replacing the whole collection raises a change for "Settings". Changing an item's Value
        /// in place does not pass through this setter.
        /// </summary>
        public ObservableCollection<Setting> Settings
        {
            get { return settings; }
            set { settings = value; SetPropertyChanged("Settings"); }
        }

        public bool isEnabled { get; set; }

        /// <summary>
        /// Starts as true only when the stored IsNotificationNotEnabled value equals exactly 1. Any
        /// other number gives false.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; this.SetPropertyChanged(nameof(IsEnabled)); }
        }

        private bool isLocalCalendarSettingEnabled;

        private bool isLocalLanguage;
        private bool platformAndroid;


        public string notificationSettingTitle;

        public bool PlatformAndroid
        {
            get { return platformAndroid; }
            set { platformAndroid = value; this.SetPropertyChanged(nameof(PlatformAndroid)); }
        }

        public bool isEnabledForLocation { get; set; }

        public bool IsEnabledForLocation
        {
            get { return isEnabledForLocation; }
            set { isEnabledForLocation = value; this.SetPropertyChanged(nameof(IsEnabledForLocation)); }
        }

        /// <summary>
        /// Plain auto-properties with no change notification. They are set once in the constructor
        /// from resource strings, so later changes would not reach a bound view.
        /// </summary>
        public string NotificationSettingTitle { get; set; }
        public string NotificationSettingDescription { get; set; }
        /// <summary>
        /// The constructor sets these three loaded flags to true. IsPageLoadedForLocation is not
        /// set here and keeps its default of false.
        /// </summary>
        public bool IsPageLoadedLanguage { get { return isPageLoadedLanguage; } set { isPageLoadedLanguage = value; this.SetPropertyChanged(nameof(IsPageLoadedLanguage)); } }
        public bool IsPageLoadedAnalytics { get { return isPageLoadedAnalytics; } set { isPageLoadedAnalytics = value; this.SetPropertyChanged(nameof(IsPageLoadedAnalytics)); } }
        public bool IsPageLoadedNotification { get { return isPageLoadedNotification; } set { isPageLoadedNotification = value; this.SetPropertyChanged(nameof(IsPageLoadedNotification)); } }

        private bool isAnalyticsEnabled;
        public bool IsAnalyticsEnabled { get { return isAnalyticsEnabled; } set { isAnalyticsEnabled = value; this.SetPropertyChanged(nameof(IsAnalyticsEnabled)); } }
        public bool isPageLoadedLanguage;
        public bool isPageLoadedAnalytics;
        public bool isPageLoadedNotification;
        public bool isPageLoadedForLocation;
        public bool IsPageLoadedForLocation { get { return isPageLoadedForLocation; } set { isPageLoadedForLocation = value; this.SetPropertyChanged(nameof(IsPageLoadedForLocation)); } }
        public string notificationSettingDescription;

        /// <summary>
        /// Holds the server's language codes in Sequence order, filtered to the codes in the
        /// release list. It is filled only by PrepareLanguageSetting. While it is empty, the
        /// language picker shows its fixed built-in order.
        /// </summary>
        private List<SortedLanguage> Sortedlanguagelist { get; set; }

        /// <summary>
        /// Mirrors the stored IsSettingEnabledToShowInEthiopianCalendar flag at construction. The
        /// language-change callback reads the stored flag directly, not this property.
        /// </summary>
        public bool IsLocalCalendarSettingEnabled { get { return isLocalCalendarSettingEnabled; } set { isLocalCalendarSettingEnabled = value; this.SetPropertyChanged(nameof(IsLocalCalendarSettingEnabled)); } }
        /// <summary>
        /// True when the current language is one of OROMIFA, SOMALIGNA, AMHARIC or TIGRIGNA. It is
        /// set at construction and again after a confirmed language change.
        /// </summary>
        public bool IsLocalLanguage { get { return isLocalLanguage; } set { isLocalLanguage = value; this.SetPropertyChanged(nameof(IsLocalLanguage)); } }
        private string changeEndpoint;
        private string riskifiedId;

        /// <summary>
        /// Shows the current value of Keys.MicroServiceUrl. It is refreshed whenever the
        /// ChangeEndpoint entry toggles that value.
        /// </summary>
        public string ChangeEndpoint
        {
            get { return changeEndpoint; }
            set { changeEndpoint = value; this.SetPropertyChanged(nameof(ChangeEndpoint)); }
        }
        public string RiskifiedSessionId
        {
            get { return riskifiedId; }
            set { riskifiedId = value; this.SetPropertyChanged(nameof(RiskifiedSessionId)); }
        }

        /// <summary>
        /// Created once in the constructor from the value Keys.MicroServiceUrl held at that moment,
        /// and used by PrepareLanguageSetting to fetch languages.
        /// </summary>
        private readonly ILanguageService languageService;
        #endregion Declarations

        #region ICommand implementations
        /// <summary>
        /// Both commands wrap async handlers in a Command. The view does not await the returned
        /// task, so exceptions must be caught inside the handlers, and they are.
        /// </summary>
        public ICommand OnDoneCommand { get; private set; }
        public ICommand OnSettingListViewItemSelectedCommand { get; private set; }
        #endregion
        /// <summary>
        /// Everything here is read synchronously from stored settings and resources. No network
        /// call happens until PrepareLanguageSetting runs.
        /// </summary>
        public SettingsViewModel()
        {
            Settings = null;
            ChangeEndpoint = Keys.MicroServiceUrl;
            IsEnabled = Shared.Settings.Current.IsNotificationNotEnabled == 1;
            IsPageLoadedLanguage = true;
            IsPageLoadedNotification = true;
            IsPageLoadedAnalytics = true;
            IsAnalyticsEnabled = Shared.Settings.Current.IsAnalyticsEnabled;
            RiskifiedSessionId = Shared.Settings.Current.RiskifiedSessionId;
            OnDoneCommand = new Xamarin.Forms.Command(async () => await DoneToolbar_Clicked());
            OnSettingListViewItemSelectedCommand = new Xamarin.Forms.Command<Setting>(async (Setting setting) => await SettingListViewItem_Selected(setting));
            NotificationSettingTitle = Resources.NotificationSetting;
            NotificationSettingDescription = Resources.AllowEthiopianToSendMeNotification;
            languageService = new LanguageService(new ApiLanguageService(Keys.MicroServiceUrl));
            // For CHINESE only, the display name is looked up in the resources under the current
            // culture, using the stored language name as the key. For any other language the
            // stored display text is kept as it is.
            if (Shared.Settings.Current.Language == (System.Enum.GetName(typeof(Language), Language.CHINESE)))
            {
                Shared.Settings.Current.LanguageDisplay = Resources.ResourceManager.GetString(Shared.Settings.Current.Language, Resources.Culture);
            }
            else
            {
                Shared.Settings.Current.LanguageDisplay = Shared.Settings.Current.LanguageDisplay;
            }
            // Ids 2 and 3 identify the airport and language entries. The geolocation refresh after
            // a language change finds the airport entry by Id 2, so these ids must stay stable.
            Settings = new ObservableCollection<Setting>
            {
                new Setting
                {
                    Id = 2,
                    Type = SettingType.Default_Airport,
                    Value = !string.IsNullOrEmpty(Shared.Settings.Current.DefaultAirport) ? Shared.Settings.Current.DefaultAirport : Resources.NotYetSelected,
                    Icon = FontAwesome.FAAngleRight
                },
                 new Setting
                 {
                     Id = 3,
                     Type = SettingType.Language,
                     Value = Shared.Settings.Current.LanguageDisplay,
                     Icon = FontAwesome.FAAngleRight
                 }
                         };

            // An empty list here means PrepareLanguageSetting will fetch on its first call.
            Sortedlanguagelist = new List<SortedLanguage>();
            // Compares the stored language string with enum member names. This works only if the
            // stored value was written as an enum name, as the language picker does.
            if (Shared.Settings.Current.Language == (System.Enum.GetName(typeof(Language), Language.OROMIFA)) ||
                Shared.Settings.Current.Language == (System.Enum.GetName(typeof(Language), Language.SOMALIGNA)) ||
                Shared.Settings.Current.Language == (System.Enum.GetName(typeof(Language), Language.AMHARIC)) ||
                Shared.Settings.Current.Language == (System.Enum.GetName(typeof(Language), Language.TIGRIGNA)))
            {
                IsLocalLanguage = true;
            }
            else
            {
                IsLocalLanguage = false;
            }

            if (Shared.Settings.Current.IsSettingEnabledToShowInEthiopianCalendar)
            {
                IsLocalCalendarSettingEnabled = true;
            }
            else
            {
                IsLocalCalendarSettingEnabled = false;
            }
        }

        /// <summary>
        /// Fetches the language list at most once per view model: it returns without doing anything
        /// when the list already has entries or there is no connection. A failed or empty fetch
        /// leaves the list empty, so a later call tries again. Server codes not in
        /// AviableLanguageInRelease.LanguageList are dropped. The rest are sorted by Sequence; for
        /// example, server codes with sequences 3, 1 and 2 end up ordered 1, 2, 3.
        /// </summary>
        public async Task PrepareLanguageSetting()
        {
            try
            {
                if (Sortedlanguagelist.Count <= 0 && CrossConnectivity.Current.IsConnected)
                {
                    var inReleaseLanguages = new AviableLanguageInRelease();
                    // Awaited at user-initiated priority. Any exception from the call, including a
                    // connection drop, is caught below and logged instead of reaching the command.
                    var languagelist = await languageService.GetLanguageAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    if (languagelist != null)
                    {
                        if (languagelist?.Languages != null)
                        {
                            if (languagelist.Languages?.Count > 0)
                            {
                                // Emptied before adding so that a repeated successful fetch cannot
                                // append duplicates.
                                Sortedlanguagelist?.Clear();

                                foreach (var item in languagelist.Languages)
                                {
                                    if (inReleaseLanguages.LanguageList.Contains(item.Code))
                                    {
                                        Sortedlanguagelist.Add(new SortedLanguage()
                                        {
                                            LanguageCode = item.Code,
                                            Sequence = item.Sequence
                                        });
                                    }
                                }
                                // OrderBy is a stable sort, so codes with equal Sequence keep the
                                // server's order. The result is a new list that replaces the
                                // field.
                                Sortedlanguagelist = Sortedlanguagelist.OrderBy(x => x.Sequence).ToList();
                            }
                        }
                    }
                    inReleaseLanguages = null;
                }
            }
            catch (Exception ex)
            {
                // Logs with a tag built from the type's full and short names. The error is
                // swallowed, so callers see an unchanged list.
                ex.ErrorLog($"{this.GetType().FullName}.{this.GetType().Name}");
            }
        }

        /// <summary>
        /// Pops the settings page. The IsBusy check ignores repeat taps while another busy
        /// operation is in progress.
        /// </summary>
        private async Task DoneToolbar_Clicked()
        {
            if (IsBusy)
            {
                return;
            }
            // The using block disposes the Busy object when the pop finishes or throws.
            using (new Busy(this))
            {
                await PageService.GetPageServiceInstance.OnPopAsync();
            }
        }

        /// <summary>
        /// Dispatches on setting.Type. The checks are separate ifs rather than else-ifs, but each
        /// Setting has one Type, so at most one branch runs. The Busy scope covers only building
        /// and pushing the picker. The picker callbacks are not awaited here and run later, when
        /// the user chooses.
        /// </summary>
        private async Task SettingListViewItem_Selected(Setting setting)
        {
            if (IsBusy)
            {
                return;
            }
            try
            {
                using (new Busy(this))
                {
                    if (setting.Type == SettingType.Default_Airport)
                    {
                        // Passes the stored default airport code as the previous selection. A null
                        // stored code becomes a null AirportCode through ?.ToString().
                        IAZDepartureAirport departureAirport = new AZAirport();
                        departureAirport.PrevDepartureAirport = new Airport() { AirportCode = Shared.Settings.Current.DefaultAirportCode?.ToString() };

                        AirportPickerTabbedPage departurepage = new AirportPickerTabbedPage(departureAirport, async (Airport selectedAirport) =>
                        {
                            // A pick with no short name, or a null pick, is ignored and the picker
                            // stays open. Only a named airport is stored and closes the modal.
                            if (!string.IsNullOrEmpty(selectedAirport?.AirportShortName))
                            {
                                Shared.Settings.Current.DefaultAirportCode = selectedAirport.AirportCode;
                                // Stored display form is "ShortName (Code)". For example, a short
                                // name of Foo with code FOO is stored as "Foo (FOO)", and the same
                                // text goes into the list entry.
                                Shared.Settings.Current.DefaultAirport = string.Format("{0} ({1})", selectedAirport?.AirportShortName, selectedAirport.AirportCode);
                                Shared.Settings.Current.DefaultAirportCountryCode = selectedAirport?.CountryCode;
                                Shared.Settings.Current.DefaultAirportShortName = selectedAirport?.AirportShortName;
                                Shared.Settings.Current.IsDefaultAirportUpdated = true;
                                // A manual choice also overwrites the top-destination code
                                // unconditionally, unlike the geolocation path, which sets it only
                                // when it is null.
                                Shared.Settings.Current.TopDestinationAirportCode = selectedAirport.AirportCode;
                                UpdateSettingList(Shared.Settings.Current.DefaultAirport, SettingType.Default_Airport);
                                await PageService.GetPageServiceInstance.OnPopModalAsync();
                            }
                        }, null, null, true, true, null);
                        await PageService.GetPageServiceInstance.OnPushModalAsync(departurepage);
                    }
                    if (setting.Type == SettingType.Language)
                    {
                        // Fixed fallback list. NameEN holds the code that is matched against the
                        // server codes, Value holds the enum name that gets stored, and Name holds
                        // the localized label.
                        List<PopupDataPickerModel> dataPickerItems = new List<PopupDataPickerModel>()
                                {
                                   new PopupDataPickerModel() {NameEN = "EN",Value = Enum.GetName(typeof(Language), Language.ENGLISH),Name = Resources.English},
                                   new PopupDataPickerModel() {NameEN = "AM",Value = Enum.GetName(typeof(Language), Language.AMHARIC),Name = Resources.Amharic},
                                   new PopupDataPickerModel() {NameEN = "ZH",Value = Enum.GetName(typeof(Language), Language.CHINESE),Name = Resources.Chinese},
                                   new PopupDataPickerModel() {NameEN = "FR",Value = Enum.GetName(typeof(Language), Language.FRENCH),Name = Resources.French},
                                   new PopupDataPickerModel() {NameEN = "IT",Value = Enum.GetName(typeof(Language), Language.ITALY),Name = Resources.Italiano},
                                   new PopupDataPickerModel() {NameEN = "PT",Value = Enum.GetName(typeof(Language), Language.PORTUGUESE),Name = Resources.Portuguese},
                                   new PopupDataPickerModel() {NameEN = "ES",Value = Enum.GetName(typeof(Language), Language.SPANISH),Name = Resources.Spanish},
                                   new PopupDataPickerModel() {NameEN = "TI",Value = Enum.GetName(typeof(Language), Language.TIGRIGNA),Name = Resources.Tigrigna},
                                   new PopupDataPickerModel() {NameEN = "OM",Value = Enum.GetName(typeof(Language), Language.OROMIFA),Name = Resources.AfanOromo},
                                   new PopupDataPickerModel() {NameEN = "AR-EG",Value = Enum.GetName(typeof(Language), Language.ARABIC),Name = Resources.Arabic},
                                   new PopupDataPickerModel() {NameEN = "JA",Value = Enum.GetName(typeof(Language), Language.JAPANESE),Name = Resources.Japanese},
                                   new PopupDataPickerModel() {NameEN = "SO",Value = Enum.GetName(typeof(Language), Language.SOMALIGNA),Name = Resources.Somaligna},
                                   new PopupDataPickerModel() {NameEN = "TH",Value = Enum.GetName(typeof(Language), Language.THAILAND),Name = Resources.Thailand},
                                   new PopupDataPickerModel() {NameEN = "KO",Value = Enum.GetName(typeof(Language), Language.KOREA),Name = Resources.Korea},
                                   new PopupDataPickerModel() {NameEN = "RU",Value = Enum.GetName(typeof(Language), Language.RUSSIAN),Name = Resources.Russian},                           
                                };

                        // When server ordering is available, the picker is rebuilt in that order
                        // from the matching fallback items. Server codes with no matching NameEN
                        // are skipped. If nothing matches at all, the fallback list is kept.
                        if (Sortedlanguagelist != null && Sortedlanguagelist.Count > 0)
                        {
                            var newdataPickerItems = new List<PopupDataPickerModel>();
                            newdataPickerItems?.Clear();
                            foreach (var item in Sortedlanguagelist)
                            {
                                // Server codes RA and AR both map to the picker's AR-EG code. The
                                // code is rewritten on the stored item itself, so later passes
                                // over the list already see AR-EG.
                                if (item.LanguageCode == "RA" || item.LanguageCode == "AR")
                                {
                                    item.LanguageCode = "AR-EG";
                                }
                                var sameitem = dataPickerItems.Where(pd => pd.NameEN == item.LanguageCode).FirstOrDefault();
                                if (sameitem != null)
                                {
                                    newdataPickerItems.Add(sameitem);
                                }
                            }

                            if (newdataPickerItems != null && newdataPickerItems.Count > 0)
                            {
                                dataPickerItems.Clear();
                                dataPickerItems = newdataPickerItems;
                            }
                        }

                        var popupDataPickerPage = new PopupDataPickerPage(dataPickerItems, Resources.Language, async (selectedlanguage) =>
                        {
                            // Choosing the language already in use does nothing; any other choice
                            // needs confirmation. The steps below run in order: layout and locale
                            // first, then the nearest-airport refresh, localization, cache
                            // clearing and page rebuild.
                            if (selectedlanguage != null && Shared.Settings.Current.Language != selectedlanguage.Value)
                            {
                                if (await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YourAppLanguageWillBeChanged, Resources.Yes, Resources.No))
                                {
                                    try
                                    {
                                        switch (selectedlanguage.Value)
                                        {
                                            // Matches the enum name string for Arabic. It is the
                                            // only choice that switches to right-to-left layout
                                            // and swaps the chevron and angle glyph codes. Every
                                            // other language restores the left-to-right pair.
                                            case "ARABIC":
                                                Shared.Settings.Current.LanguageFlowDirection = System.Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RTL);
                                                FontAwesome.FAChevronRight = "\uF053";
                                                FontAwesome.FAAngleRight = "\uF104";
                                                break;
                                            default:
                                                Shared.Settings.Current.LanguageFlowDirection = System.Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.LTR);
                                                FontAwesome.FAChevronRight = "\uF054";
                                                FontAwesome.FAAngleRight = "\uF105";
                                                break;
                                        }

                                        // DependencyService.Get returns null when no
                                        // implementation is registered, and the ?. then skips the
                                        // notification.
                                        var oraclceDMP = DependencyService.Get<IOraclceDMP>();
                                        oraclceDMP?.OnLanguageChanged(new LanguagePreferenceDMPModel
                                        {
                                            LanguageName = selectedlanguage.Value,
                                            LanguageENName = selectedlanguage.NameEN

                                        });

                                        // The enum name, localized label and short code are all
                                        // persisted together. The calendar flag is cleared first,
                                        // then set again below only for the four local languages
                                        // and only when the calendar setting is enabled.
                                        Shared.Settings.Current.Language = selectedlanguage.Value;
                                        Shared.Settings.Current.LanguageDisplay = selectedlanguage.Name;
                                        Shared.Settings.Current.LanguageCode = selectedlanguage.NameEN;
                                        Shared.Settings.Current.ShowDateTimeInEthiopianCalendar = false;
                                        Shared.Settings.Current.IsCurrentLanguageChanged = true;
                                        if (Shared.Settings.Current.LanguageCode == "AM" || Shared.Settings.Current.LanguageCode == "TI" || Shared.Settings.Current.LanguageCode == "SO" || Shared.Settings.Current.LanguageCode == "OM")
                                        {
                                            IsLocalLanguage = true;
                                            if (Shared.Settings.Current.IsSettingEnabledToShowInEthiopianCalendar)
                                            {
                                                Shared.Settings.Current.ShowDateTimeInEthiopianCalendar = true;
                                            }
                                        }
                                        else
                                        {
                                            IsLocalLanguage = false;
                                        }
                                        UpdateSettingList(Shared.Settings.Current.Language, SettingType.Language);
                                        var geoLocationService = new GeoLocationService(new ApiGeoLocationService());
                                        // Switches the app locale to the culture named by
                                        // Utility.GetLocalizedLanguageCode. This happens before
                                        // Bootstrapper.Localize and before the new pages are
                                        // built.
                                        Xamarin.Forms.DependencyService.Get<ILocalize>().SetLocale(new System.Globalization.CultureInfo(Utility.GetLocalizedLanguageCode()));
                                        // Queued on the main thread and not awaited, so the lookup
                                        // can finish after the root page has been rebuilt. It then
                                        // writes the stored airport and the Id 2 list entry. If
                                        // there is no response or no nearest airport, the stored
                                        // default airport becomes an empty string.
                                        Device.BeginInvokeOnMainThread(async () =>
                                        {
                                            var _geoLocationService = geoLocationService;
                                            var geoLocationResponse = await _geoLocationService?.GetGeoLocationAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                                            if (geoLocationResponse != null && geoLocationResponse?.GetNearestAirport != null)
                                            {
                                                Shared.Settings.Current.DefaultAirportCode = geoLocationResponse?.GetNearestAirport?.AirportCode;
                                                Shared.Settings.Current.DefaultAirport = string.Format("{0} ({1})", geoLocationResponse?.GetNearestAirport?.AirportShortName, geoLocationResponse?.GetNearestAirport?.AirportCode);
                                                Shared.Settings.Current.DefaultAirportCountryCode = geoLocationResponse?.GetNearestAirport?.CountryCode;
                                                Shared.Settings.Current.DefaultAirportShortName = geoLocationResponse?.GetNearestAirport?.AirportShortName;
                                                // The nearest airport becomes the top destination
                                                // only when no top destination is stored yet. A code
                                                // chosen earlier is kept.
                                                if (Shared.Settings.Current.TopDestinationAirportCode == null)
                                                {
                                                    Shared.Settings.Current.TopDestinationAirportCode = geoLocationResponse?.GetNearestAirport?.AirportCode;
                                                }
                                                Settings.Where(x => x.Id == 2).FirstOrDefault().Value = Shared.Settings.Current.DefaultAirport;
                                            }
                                            else
                                            {
                                                Shared.Settings.Current.DefaultAirport = string.Empty;
                                            }
                                        });

                                        Bootstrapper.Localize();

                                        // Removes the cached top destinations and home-page
                                        // response from the local cache. Later reads then have to
                                        // fetch them again instead of returning content built for
                                        // the previous language.
                                        var blobCacheService = BlobCache.LocalMachine;
                                        await blobCacheService.Invalidate(Keys.TopDestinations);
                                        await blobCacheService.Invalidate(Keys.HomePageInitializeResponse);

                                        // On iOS a fresh menu view model and root are installed.
                                        // When the root has exactly five children, the fifth tab
                                        // (index 4) is selected and a new settings page is pushed
                                        // on top, so the user lands back on settings.
                                        if (Device.RuntimePlatform == Device.iOS)
                                        {
                                            App.Instance.iOSMoreMenuViewModel = new MoreMenuViewModel();
                                            var rootPage = new RootPageiOS();
                                            Application.Current.MainPage = new AppNavigationPage(rootPage);
                                            var navigationPage = Application.Current.MainPage as NavigationPage;
                                            var homePage = navigationPage.RootPage as RootPageiOS;
                                            if (navigationPage != null && homePage?.Children.Count == 5)
                                            {
                                                homePage.CurrentPage = homePage.Children[4];
                                                await navigationPage.Navigation.PushAsync(new SettingsPage(true));
                                            }
                                        }
                                        else if (Device.RuntimePlatform == Device.Android)
                                        {
                                            // With three or more pages on Android, pages are
                                            // removed from index Count−2 down to 1, keeping the
                                            // root and the top page. For a five-page stack, i runs
                                            // 3, 2, 1, and each pass still satisfies Count > i,
                                            // leaving two pages. The main page is then replaced
                                            // and a settings page is pushed.
                                            if (Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count >= 3)
                                            {
                                                for (int i = (Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count - 2; i > 0; i--)
                                                {
                                                    if ((Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > i)
                                                    {
                                                        (Application.Current.MainPage as SelroriaHomePage).Navigation.RemovePage((Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack[i]);

                                                    }
                                                }
                                                Application.Current.MainPage = new SelroriaHomePage();
                                                await PageService.GetPageServiceInstance.OnPushAsync(new SettingsPage(true));
                                            }
                                            else
                                            {
                                                Application.Current.MainPage = new SelroriaHomePage();
                                                await Application.Current.MainPage.Navigation.PopToRootAsync();
                                                await PageService.GetPageServiceInstance.OnPushAsync(new SettingsPage(true));
                                            }
                                        }
                                        // The Thai calendar setup runs only when the resource
                                        // culture name is exactly "th", after the pages have been
                                        // rebuilt.
                                        if (Resources.Culture?.Name == "th")
                                        {
                                            ThaiDateFormat.InitializeThaiCalendar();
                                        }
                                    }
                                    catch (Exception excep)
                                    {
                                        excep.ErrorLog($"{this.GetType().FullName}.{this.GetType().Name}");
                                    }
                                }
                            }
                        }, true, false);

                        await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerPage);
                    }

                    // Offers two environments. Confirming a different one stores its enum name,
                    // updates the list entry and closes the picker. A value whose trimmed text is
                    // "Default" is neither stored nor closed.
                    if (setting.Type == SettingType.DeploymentEnvironment)
                    {
                        var popupDataPickerPage = new PopupDataPickerPage(
                                new List<PopupDataPickerModel>()
                                {
                                   new PopupDataPickerModel() {Value = Enum.GetName(typeof(DeploymentEnvironment), DeploymentEnvironment.INTEGRATED),Name = Resources.PROD},
                                   new PopupDataPickerModel() {Value = Enum.GetName(typeof(DeploymentEnvironment), DeploymentEnvironment.CERT),Name = Resources.CERT},
                                }, Resources.DeploymentEnvironment, async (selected) =>
                                {
                                    if (selected != null && Shared.Settings.Current.DeploymentEnvironment != selected.Value)
                                    {
                                        if (await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YourAppWillBeChangedDeploymentEnvironment, Resources.Yes, Resources.No))
                                        {
                                            try
                                            {
                                                if (selected?.Value?.Trim() != "Default")
                                                {
                                                    Shared.Settings.Current.DeploymentEnvironment = selected.Value;
                                                    UpdateSettingList(Shared.Settings.Current.DeploymentEnvironment, SettingType.DeploymentEnvironment);
                                                    await PageService.GetPageServiceInstance.OnPopModalAsync();
                                                }
                                            }
                                            catch (Exception excep)
                                            {
                                                // This log also passes the setting type, unlike the
                                                // other handlers.
                                                excep.ErrorLog($"{this.GetType().FullName}.{this.GetType().Name}", setting.Type);
                                            }
                                        }
                                    }
                                }, true, false);

                        await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerPage);

                    }

                    if (setting.Type == SettingType.ChangeEndpoint)
                    {
                        // Toggles between two fixed addresses. When the current value equals the
                        // first address it switches to the second; any other value, including the
                        // second, switches to the first. It has no confirmation step.
                        Keys.MicroServiceUrl = Keys.MicroServiceUrl == "https://m.app.example/" ? "https://dev-cluster.app.example/" : "https://m.app.example/";
                        ChangeEndpoint = Keys.MicroServiceUrl;
                    }


                    if (setting.Type == SettingType.Exit)
                    {
                        // ExitApplication runs on the main thread through the IAppVersionProvider
                        // registered for the platform.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            DependencyService.Get<IAppVersionProvider>().ExitApplication();
                        });
                    }
                }
            }
            catch (Exception excep)
            {
                excep.ErrorLog($"{this.GetType().FullName}.{this.GetType().Name}");
            }
        }

        /// <summary>
        /// Sets Value on the first entry whose Type matches and then stops, so only one entry
        /// changes even if types repeat. Null entries are skipped, and a type with no entry changes
        /// nothing. If Settings is null, the foreach throws, and the error is caught and logged.
        /// </summary>
        public void UpdateSettingList(string value, SettingType settingType)
        {
            try
            {
                foreach (Setting setting in Settings)
                {
                    if (setting?.Type == settingType)
                    {
                        setting.Value = value;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog(GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
