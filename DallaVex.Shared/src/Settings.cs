/*
 * Keeps the app's settings in one shared object that is created lazily and reached through
 * Current. Most properties read and write a named entry in the persistent key-value store behind
 * CrossSettings.Current. Their values therefore outlive the process and need no save call, and a
 * typed default comes back whenever a key has never been written. The other properties hold
 * session-only state in private fields and raise PropertyChanged through OnPropertyChanged when
 * assigned, so listeners can react. Among the persisted properties, only NumberOfNotifications
 * also raises that event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Runtime.CompilerServices;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace DallaVex.Shared {
    /// <summary>
    /// INotifyPropertyChanged is honoured by the in-memory properties. Persisted properties write
    /// straight to the store and, apart from NumberOfNotifications, raise no event, so a listener
    /// hears nothing when they change.
    /// </summary>
    public class Settings : INotifyPropertyChanged {
        /// <summary>
        /// Re-reads CrossSettings.Current on every access instead of caching it. Being static, it
        /// is shared by every Settings object, so persisted values are the same whichever instance
        /// reads them.
        /// </summary>
        static ISettings AppSettings {
            get {
                return CrossSettings.Current;
            }
        }

        /// <summary>
        /// Backing field for Current; it stays null until Current is first read.
        /// </summary>
        static Settings settings;

        /// <summary>
        /// The instance is created on the first read and the same one is returned afterwards.
        /// In-memory properties live on this object, so a separately constructed Settings would see
        /// its own session values but the same persisted ones.
        /// </summary>
        public static Settings Current {
            get {
                if (settings == null) {
                    settings = new Settings();
                }
                return settings;
            }
        }

        const string _deviceToken = "deviceToken";
        const string _selroRiaAccessToken = "_selroRiaAccessToken";
        const string employeeUUID = "employeeUUID";

        /// <summary>
        /// Reads an empty string, not null, when nothing has been stored under this key.
        /// </summary>
        public string EmployeeUUID {
            get {
                // Every store call here passes null as the last argument, which leaves the choice
                // of settings file to the library's default.
                return AppSettings.GetValueOrDefault(employeeUUID, "",null);
            }
            set {
                AppSettings.AddOrUpdateValue(employeeUUID, value,null);
            }
        }

        /// <summary>
        /// Backing field for AgentRemark; its property is declared further down the class.
        /// </summary>
        private string _agentRemark;


        private bool _dynamicPaymentFromWeb;
        /// <summary>
        /// Session-only flag that starts false for each new instance. The setter returns early on
        /// an equal value, so listeners only hear real changes.
        /// </summary>
        public bool DynamicPaymentFromWeb {
            get { return _dynamicPaymentFromWeb; }
            set {
                if (_dynamicPaymentFromWeb == value)
                    return;
                _dynamicPaymentFromWeb = value;
                OnPropertyChanged(nameof(DynamicPaymentFromWeb));
            }
        }

        // Whether the Infinity analytics events are sent (the Android analytics provider reads it).
        private bool _isSLInfinity;
        /// <summary>
        /// Not persisted: it starts false for each new instance and uses the same equality guard as
        /// the other session flags.
        /// </summary>
        public bool IsSLInfinity {
            get { return _isSLInfinity; }
            set {
                if (_isSLInfinity == value)
                    return;
                _isSLInfinity = value;
                OnPropertyChanged(nameof(IsSLInfinity));
            }
        }

        private string _dynamicLinkPNR;
        /// <summary>
        /// A null assignment keeps the previous value but still raises PropertyChanged, and so does
        /// assigning the same value again. For example, after setting "X" and then null, the getter
        /// returns "X" and listeners have been notified twice.
        /// </summary>
        public string DynamicLinkPNR {
            get { return _dynamicLinkPNR; }
            set {
                // This check is what keeps a stored PNR from being wiped by null; there is no
                // equality check, so the notification below always runs.
                if (value != null) {
                    _dynamicLinkPNR = value;
                }
                OnPropertyChanged(nameof(DynamicLinkPNR));
            }
        }

        string dynamicLinkLastName;
        /// <summary>
        /// Follows the same rule as DynamicLinkPNR: null never overwrites the field, and every
        /// assignment notifies.
        /// </summary>
        public string DynamicLinkLastName {
            get { return dynamicLinkLastName; }
            set {
                if (value != null) {
                    dynamicLinkLastName = value;
                }
                OnPropertyChanged(nameof(DynamicLinkLastName));
            }
        }

        const string appFirstTime = "firstTime";

        /// <summary>
        /// Stored as an int rather than a bool; an unset key reads 0.
        /// </summary>
        public int IsAppStartsForFirstTime {
            get {
                return AppSettings.GetValueOrDefault(appFirstTime, 0,null);
            }
            set {
                AppSettings.AddOrUpdateValue(appFirstTime,value,null);
            }
        }

        const string isPrivacyPolicyAgreed = "_PrivacyPolicy";
        /// <summary>
        /// Reads false until a value has been stored; a stored value persists across restarts.
        /// </summary>
        public bool IsPrivacyPolicyAgreed {
            get { return AppSettings.GetValueOrDefault(isPrivacyPolicyAgreed, false,null); }
            set { AppSettings.AddOrUpdateValue(isPrivacyPolicyAgreed, value,null); }
        }

        const string numberOfNotifications = "numberOfNotifications";

        /// <summary>
        /// This is the only persisted property in the class that raises PropertyChanged, and it
        /// does so on every set, even when the count is unchanged. The store write comes first, so
        /// a handler that reads the property sees the new count.
        /// </summary>
        public int NumberOfNotifications {
            get {
                return AppSettings.GetValueOrDefault(numberOfNotifications, 0,null);
            }
            set {
                AppSettings.AddOrUpdateValue(numberOfNotifications, value,null);
                OnPropertyChanged(nameof(NumberOfNotifications));
            }
        }

        const string channelid = "channelid";

        /// <summary>
        /// Reads an empty string when unset; it is persisted and raises no change event.
        /// </summary>
        public string ChannelId {
            get {
                return AppSettings.GetValueOrDefault(channelid, "",null);
            }
            set {
                AppSettings.AddOrUpdateValue(channelid, value,null);
            }
        }

        /// <summary>
        /// An instance field rather than a const, but it is used only as the storage key below.
        /// </summary>
        string isNotificationNotEnabled = "notificationSetting";

        /// <summary>
        /// Reads 1 until a value is stored; callers compare against the stored int.
        /// </summary>
        public int IsNotificationNotEnabled {
            get {
                return AppSettings.GetValueOrDefault(isNotificationNotEnabled, 1,null);
            }
            set {
                AppSettings.AddOrUpdateValue(isNotificationNotEnabled, value,null);
            }

        }

        string appVersionCode = "appVersionCode";

        /// <summary>
        /// Reads an empty string until a value is stored.
        /// </summary>
        public string AppVersionCode {
            get {
                return AppSettings.GetValueOrDefault(appVersionCode, "",null);
            }
            set {
                AppSettings.AddOrUpdateValue(appVersionCode, value,null);
            }
        }

        const string IsAppStartsFirstTime = "yes";
        /// <summary>
        /// These three constants, together with chooseFlightWay and roundTrip further down, each
        /// serve as both the storage key and the default value of their property.
        /// </summary>
        const string defultCheapestFaresImage = "Addis_Ababa.png";
        const string chooseFlightClass = "1";
        const string defultReturnDateRange = "7";


        /// <summary>
        /// Because the key and the default are the same string, an unset store returns the key text
        /// itself, so the first read gives "Addis_Ababa.png". After a write of another name, later
        /// reads return that name under the same key.
        /// </summary>
        public string DefultCheapestFaresImage {
            get {
                return AppSettings.GetValueOrDefault(defultCheapestFaresImage, defultCheapestFaresImage,null);
            }
            set {
                AppSettings.AddOrUpdateValue(defultCheapestFaresImage, value,null);
            }
        }

        /// <summary>
        /// The first read on a fresh store returns "1", the key text. Any string written later
        /// replaces it.
        /// </summary>
        public string ChooseFlightClass {
            get {
                return AppSettings.GetValueOrDefault(chooseFlightClass, chooseFlightClass,null);
            }
            set {
                AppSettings.AddOrUpdateValue(chooseFlightClass,value,null);
            }
        }

        /// <summary>
        /// Kept as a string, so parsing to a number is left to callers. An unset store returns "7",
        /// the key text.
        /// </summary>
        public string DefaultReturnDateRange {
            get {
                return AppSettings.GetValueOrDefault(defultReturnDateRange, defultReturnDateRange,null);
            }
            set {
                AppSettings.AddOrUpdateValue(defultReturnDateRange, value,null);
            }
        }

        const string chooseFlightWay = "return";

        /// <summary>
        /// An unset store returns "return", the key text, until another value is written.
        /// </summary>
        public string ChooseFlightWay {
            get {
                return AppSettings.GetValueOrDefault(chooseFlightWay, chooseFlightWay,null);
            }
            set {
                AppSettings.AddOrUpdateValue(chooseFlightWay,value,null);
            }
        }

        bool isNotificationOpendInBackground;
        /// <summary>
        /// Session-only flag that starts false. The equality guard means only real changes are
        /// announced.
        /// </summary>
        public bool IsNotificationOpendInBackground {
            get { return isNotificationOpendInBackground; }
            set {
                if (isNotificationOpendInBackground == value)
                    return;
                isNotificationOpendInBackground = value;
                OnPropertyChanged(nameof(IsNotificationOpendInBackground));
            }
        }


        const string roundTrip = "Find Next Flight";


        /// <summary>
        /// The first read returns "Find Next Flight", the key text. Writing another text persists
        /// it under that same key, so the default is no longer seen.
        /// </summary>
        public string RoundTripButtonText {
            get {
                return AppSettings.GetValueOrDefault(roundTrip, roundTrip,null);
            }
            set {
                AppSettings.AddOrUpdateValue(roundTrip, value,null);
            }
        }

        bool roundtripNextFlight = true;
        bool roundtripConfirm;

        /// <summary>
        /// The stored key text differs from the property name; existing data is found by the
        /// string, so the string must stay as it is.
        /// </summary>
        const string numberOfMulticitySegments = "numberOfFlights";
        /// <summary>
        /// An unset key reads 0.
        /// </summary>
        public int NumberOfMulticitySegments {
            get {
                return AppSettings.GetValueOrDefault(numberOfMulticitySegments, 0,null);
            }
            set {
                AppSettings.AddOrUpdateValue(numberOfMulticitySegments, value,null);
            }
        }

        private bool _isNotificationSeen;
        /// <summary>
        /// Session-only flag with the usual equality guard; it resets to false with each new
        /// instance.
        /// </summary>
        public bool IsNotificationSeen {
            get { return _isNotificationSeen; }
            set {
                if (_isNotificationSeen == value)
                    return;
                _isNotificationSeen = value;
                OnPropertyChanged(nameof(IsNotificationSeen));
            }
        }

        /// <summary>
        /// These four fields back the session-only properties below. Each setter ignores an
        /// assignment equal to the current value using string equality, so null over null is
        /// ignored too. PropertyChanged is raised only for actual changes.
        /// </summary>
        private string _ipAddress;
        private string _deviceModel;
        private string _riskifiedSessionId;
        private string _riskifiedOrderId;


        /// <summary>
        /// Held in memory only, so it is null until assigned in the current run.
        /// </summary>
        public string IPAddress {
            get { return _ipAddress; }
            set {
                if (_ipAddress == value)
                    return;

                _ipAddress = value;
                OnPropertyChanged(nameof(IPAddress));
            }
        }

        /// <summary>
        /// Held in memory only and null until assigned; the same equality guard applies.
        /// </summary>
        public string DeviceModel {
            get { return _deviceModel; }
            set {
                if (_deviceModel == value)
                    return;

                _deviceModel = value;
                OnPropertyChanged(nameof(DeviceModel));
            }
        }

        /// <summary>
        /// Held in memory only; repeating the same id raises no event.
        /// </summary>
        public string RiskifiedSessionId {
            get { return _riskifiedSessionId; }
            set {
                if (_riskifiedSessionId == value)
                    return;

                _riskifiedSessionId = value;
                OnPropertyChanged(nameof(RiskifiedSessionId));
            }
        }

        /// <summary>
        /// Held in memory only; repeating the same id raises no event.
        /// </summary>
        public string RiskifiedOrderId {
            get { return _riskifiedOrderId; }
            set {
                if (_riskifiedOrderId == value)
                    return;

                _riskifiedOrderId = value;
                OnPropertyChanged(nameof(RiskifiedOrderId));
            }
        }



        /// <summary>
        /// Uses the _agentRemark field declared near the top of the class, with the same guarded
        /// pattern as the fields above.
        /// </summary>
        public string AgentRemark {
            get { return _agentRemark; }
            set {
                if (_agentRemark == value)
                    return;

                _agentRemark = value;
                OnPropertyChanged(nameof(AgentRemark));
            }
        }

        private bool _isLatestAppVersionInfoRead;
        /// <summary>
        /// Session-only flag that starts false; it notifies only when the value actually flips.
        /// </summary>
        public bool IsLatestAppVersionInfoRead {
            get { return _isLatestAppVersionInfoRead; }
            set {
                if (_isLatestAppVersionInfoRead == value)
                    return;

                _isLatestAppVersionInfoRead = value;

                OnPropertyChanged(nameof(IsLatestAppVersionInfoRead));
            }
        }

        private string _appDownloadPath;
        /// <summary>
        /// Held in memory only and null until assigned; equal assignments are ignored.
        /// </summary>
        public string AppDownloadPath {
            get { return _appDownloadPath; }
            set {
                if (_appDownloadPath == value)
                    return;

                _appDownloadPath = value;
                OnPropertyChanged(nameof(AppDownloadPath));

            }
        }

        const string accessTokenExpirationDate = "accessTokenExpirationDate";

        /// <summary>
        /// When nothing is stored, the default is DateTime.Now evaluated at the moment of the read.
        /// An unset expiry therefore equals that moment, and two reads a second apart return
        /// different values rather than a fixed sentinel.
        /// </summary>
        public DateTime AccessTokenExpiryDate {
            get {
                return AppSettings.GetValueOrDefault(accessTokenExpirationDate, DateTime.Now,null);
            }
            set {
                AppSettings.AddOrUpdateValue(accessTokenExpirationDate, value,null);
            }
        }

        const string refreshTokenExpirationDate = "refreshTokenExpirationDate";

        /// <summary>
        /// Uses the same defaulting as AccessTokenExpiryDate: unset reads return the current time
        /// of each read.
        /// </summary>
        public DateTime RefreshTokenExpiryDate {
            get {
                return AppSettings.GetValueOrDefault(refreshTokenExpirationDate, DateTime.Now,null);
            }
            set {
                AppSettings.AddOrUpdateValue(refreshTokenExpirationDate, value,null);
            }
        }

        const string _selroRiaAccessExpireDate = "_selroRiaAccessExpireDate";

        /// <summary>
        /// Unset reads return the current time; a stored DateTime is returned as written.
        /// </summary>
        public DateTime SelroRiaAccessExpireDate {
            get {
                return AppSettings.GetValueOrDefault(_selroRiaAccessExpireDate, DateTime.Now,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_selroRiaAccessExpireDate, value,null);
            }
        }

        const string cacheRefreshTimeInMinutes = "cacheRefreshTimeInMinutes";

        /// <summary>
        /// An unset store returns 1440 minutes, which is 24 hours.
        /// </summary>
        public int CacheRefreshTimeInMinutes {
            get {
                return AppSettings.GetValueOrDefault(cacheRefreshTimeInMinutes,1440,null);
            }
            set {
                AppSettings.AddOrUpdateValue(cacheRefreshTimeInMinutes, value,null);
            }
        }

        const string cacheRefreshTimeInHour = "cacheRefreshTimeInHour";

        /// <summary>
        /// An unset store returns 240 hours, which is 10 days. Nothing here links this value to
        /// CacheRefreshTimeInMinutes, so the two are stored and changed independently.
        /// </summary>
        public int CacheRefreshTimeInHour {
            get {
                return AppSettings.GetValueOrDefault(cacheRefreshTimeInHour, 240,null);
            }
            set {
                AppSettings.AddOrUpdateValue(cacheRefreshTimeInHour, value,null);
            }
        }

        bool isCurrentLanguageChanged;

        /// <summary>
        /// Unlike most in-memory flags here, there is no equality check. Every set, including true
        /// over true, raises PropertyChanged.
        /// </summary>
        public bool IsCurrentLanguageChanged {
            get { return isCurrentLanguageChanged; }
            set {
                isCurrentLanguageChanged = value;
                OnPropertyChanged(nameof(IsCurrentLanguageChanged));
            }
        }

        bool _isDefaultAirportUpdated;
        /// <summary>
        /// An equal value returns with no event; otherwise the else branch stores the value and
        /// notifies.
        /// </summary>
        public bool IsDefaultAirportUpdated {
            get { return _isDefaultAirportUpdated; }
            set {
                if (_isDefaultAirportUpdated == value) {
                    return;
                } else {
                    _isDefaultAirportUpdated = value;
                    OnPropertyChanged(nameof(IsDefaultAirportUpdated));
                }

            }
        }


        /// <summary>
        /// Storage keys for the default-airport and top-destination properties below. The store
        /// looks data up by these strings, so changing one loses access to values saved under the
        /// old text.
        /// </summary>
        const string defaultAirportShortName = "defaultAirportShortName";
        const string defaultAirport = "defaultAirport";
        const string defaultAirportCode = "defaultAirportCode";

        const string topDestinationAirportCode = "topDestinationAirportCode";
        const string topDestinationAirportShortName = "topDestinationAirportShortName";
        const string topDestinationAirportName = "topDestinationAirportName";
        const string defaultAirportCountryCode = "defaultAirportCountryCode";

        /// <summary>
        /// Unset reads the Resources.DefaultAirport value rather than null.
        /// </summary>
        public string DefaultAirportShortName {
            get {
                return AppSettings.GetValueOrDefault(defaultAirportShortName, Resources.DefaultAirport,null);
            }
            set {
                AppSettings.AddOrUpdateValue(defaultAirportShortName,value,null);
            }
        }

        /// <summary>
        /// Unset reads null, so callers get null until something is stored.
        /// </summary>
        public string DefaultAirport {
            get {
                return AppSettings.GetValueOrDefault(defaultAirport,null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(defaultAirport,value,null);
            }
        }

        /// <summary>
        /// Unset reads the literal "ADD" rather than null.
        /// </summary>
        public string TopDestinationAirportCode {
            get {
                return AppSettings.GetValueOrDefault(topDestinationAirportCode, "ADD",null);
            }
            set {
                AppSettings.AddOrUpdateValue(topDestinationAirportCode,value,null);
            }
        }

        /// <summary>
        /// Unset reads null.
        /// </summary>
        public string TopDestinationAirportShortName {
            get {
                return AppSettings.GetValueOrDefault(topDestinationAirportShortName,null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(topDestinationAirportShortName,value,null);
            }
        }

        /// <summary>
        /// Unset reads null.
        /// </summary>
        public string TopDestinationAirportName {
            get {
                return AppSettings.GetValueOrDefault(topDestinationAirportName, null, null);
            }
            set {
                AppSettings.AddOrUpdateValue(topDestinationAirportName, value,null);
            }
        }

        /// <summary>
        /// Unset reads null, whereas DefaultAirportShortName falls back to a resource value; the
        /// two are stored separately.
        /// </summary>
        public string DefaultAirportCode {
            get {
                return AppSettings.GetValueOrDefault(defaultAirportCode,null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(defaultAirportCode,value,null);
            }
        }

        /// <summary>
        /// Unset reads null.
        /// </summary>
        public string DefaultAirportCountryCode {
            get {
                return AppSettings.GetValueOrDefault(defaultAirportCountryCode, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(defaultAirportCountryCode, value,null);
            }
        }

        const string language = "language";

        /// <summary>
        /// An unset store returns Enum.GetName for Language.English, which is the member name
        /// "English".
        /// </summary>
        public string Language {
            get {
                // The enum is written as Shared.Language because inside this class the plain name
                // Language in an expression resolves to this string property. typeof(Language) is
                // unaffected, since it looks up only types.
                return AppSettings.GetValueOrDefault(language, Enum.GetName( typeof( Language ), Shared.Language.English ),null);
            }
            set {
                AppSettings.AddOrUpdateValue(language, value,null);
            }
        }

        const string languageCode = "languageCode";

        /// <summary>
        /// Reads "EN" when unset. Language and LanguageCode use separate keys, and nothing here
        /// keeps them in step.
        /// </summary>
        public string LanguageCode {
            get {
                return AppSettings.GetValueOrDefault(languageCode, "EN",null);
            }
            set {
                AppSettings.AddOrUpdateValue(languageCode, value,null);
            }
        }

        const string culture = "culture";

        // The culture name of the app language ("am-ET" for Amharic); empty until one is chosen.
        public string Culture {
            get {
                return AppSettings.GetValueOrDefault(culture, string.Empty,null);
            }
            set {
                AppSettings.AddOrUpdateValue(culture, value,null);
            }
        }

        const string showDateTimeInEthiopianCalendar = "showDateTimeInEthiopianCalendar";

        /// <summary>
        /// Reads false until a value is stored.
        /// </summary>
        public bool ShowDateTimeInEthiopianCalendar {
            get {
                return AppSettings.GetValueOrDefault(showDateTimeInEthiopianCalendar, false,null);
            }
            set {
                AppSettings.AddOrUpdateValue(showDateTimeInEthiopianCalendar ,value,null);
            }
        }

        string isCurrentCalendarEthiopian = "analyticsSettings";
        string isSettingEnabledToShowInEthiopianCalendar = "isSettingEnabledToShowInEthiopianCalendar";
        /// <summary>
        /// Uses a separate key from ShowDateTimeInEthiopianCalendar; both default to false, and
        /// nothing here ties them together.
        /// </summary>
        public bool IsSettingEnabledToShowInEthiopianCalendar {
            get { 
                return AppSettings.GetValueOrDefault(isSettingEnabledToShowInEthiopianCalendar, false, null); 
            }
            set {
                AppSettings.AddOrUpdateValue(isSettingEnabledToShowInEthiopianCalendar, value,null);
            }
        }

        string isEthiopianLanguageSelected = "isEthiopianLanguageSelected";

        const string languageFlowDirction = "languageFlowDirection";

        /// <summary>
        /// Unset reads the member name of LanguageFlowDirction.LeftToRight; the type name is used
        /// exactly as it is declared.
        /// </summary>
        public string LanguageFlowDirection {
            get {
                return AppSettings.GetValueOrDefault(languageFlowDirction, Enum.GetName( typeof(LanguageFlowDirction),LanguageFlowDirction.LeftToRight ),null);
            }
            set {
                AppSettings.AddOrUpdateValue(languageFlowDirction,value,null);
            }
        }

        const string languageDisplay = "languageDisplay";

        /// <summary>
        /// Defaults to the same "English" member name as Language, but under its own key, so the
        /// two can hold different values.
        /// </summary>
        public string LanguageDisplay {
            get {
                return AppSettings.GetValueOrDefault(languageDisplay, Enum.GetName(typeof(Language),Shared.Language.English),null);
            }
            set {
                AppSettings.AddOrUpdateValue(languageDisplay,value,null);
            }
        }

        /// <summary>
        /// The key text is "PROD", the same as the enum member name used as the default below.
        /// </summary>
        const string deploymentEnvironment = "PROD";

        /// <summary>
        /// Unset reads the name of DeploymentEnvironment.PROD. The Shared prefix is needed because
        /// inside the class the plain name resolves to this string property.
        /// </summary>
        public string DeploymentEnvironment {
            get {
                return AppSettings.GetValueOrDefault(deploymentEnvironment, Enum.GetName( typeof(Shared.DeploymentEnvironment), Shared.DeploymentEnvironment.PROD),null);
            }
            set {
                AppSettings.AddOrUpdateValue(deploymentEnvironment,value,null);
            }
        }

        /// <summary>
        /// Storage keys for the member profile. The store keys by these strings, not by the field
        /// names; for example, UserLoggedIn is saved under "_userLoged".
        /// </summary>
        const string _title = "_title";
        const string _flyerID = "_flyerID";
        const string _userLoggedIn = "_userLoged";
        const string _firstName = "_firstName";
        const string _lastName = "_lastName";
        const string _middleName = "_middleName";
        const string _statusMiles = "_statusMiles";
        const string _highestLevel = "HighestLevel";
        /// <summary>
        /// Public mutable fields rather than constants. Assigning another string to one of them
        /// redirects selroRiaAccessToken or CurStatusMiles to a different stored entry.
        /// </summary>
        public string _shebamilsaccesstoken = "_shebamilsaccesstoken";
        public string _curStatusMiles = "_curStatusMiles";
        /// <summary>
        /// Instance string fields used as keys; they hold the same kind of value as the constants
        /// and are read only as keys below.
        /// </summary>
        string _memberCity = "_memberCity";
        string _memberCountry = "_memberCountry";
        string _memberCountryCode = "_memberCountryCode";
        string _memberAddressLine1 = "_memberAddressLine1";
        string _memberZip = "_memberZip";
        string _memberProvince = "_memberProvince";
        string _memberPhoneNumber = "_memberPhoneNumber";
        string _enrollmentDate = "_enrollmentDate";
        const string _awardMiles = "_awardMiles";
        const string _currentTierLevel = "_currentTierLevel";
        const string _currentMembershipTierLevel = "_currentMembershipTierLevel";
        const string _phoneNumber = "_phoneNumber";
        const string _otherPhoneNumber = "_otherPhoneNumber";
        const string _birthDate = "_birthDate";
        const string _expiryDateOnCard = "_expiryDateOnCard";
        const string _emailAddress = "_emailAddress";
        const string _passportNumber = "_passportNumber";
        const string completedProfilePercentage = "_completedProfilePercentage";
        const string statusMilesForTheNextTier = "_statusMilesForTheNextTier";
        const string qualifyingSegmentForTheNextTier = "_qualifyingSegmentForTheNextTier";
        const string nextTierLevel = "_nextTierLevel";
        const string milesExpirationDate = "_milesExpirationDate";
        const string currentQalfiyingSegment = "_currentQalfiyingSegment";
        const string milesAmountToExpiry = "_milesAmountToExpiry";
        /// <summary>
        /// Keys for the consent flags; each flag reads false when its key is absent.
        /// </summary>
        string _consent_Email_Marketing = "_consent_Email_Marketing";
        string _consent_ETHoliday = "_consent_ETHoliday";
        string _consent_Newsletter = "_consent_Newsletter";
        string _consent_SMS = "_consent_SMS";
        string _consent_checked = "_consent_checked";

        List<string> milesToExpire;
        /// <summary>
        /// A public field that is not persisted and not announced; it is null until someone assigns
        /// a list.
        /// </summary>
        public List<string> MilesToExpire;
        const string _loginType = "_loginType";
        const string _userName = "_userName";
        const string _travelBankuserName = "_travelBankuserName";
        const string _gender = "_gender";
        const string _phoneCountryCode = "_phoneCountryCode";
        /// <summary>
        /// Key for CreditCardNumberRegx, which stores the pattern as raw text.
        /// </summary>
        const string _creditCardNumberRegx = "_creditCardNumberRegx";

        /// <summary>
        /// Screen size is kept in memory only with no change event; both values are 0 until
        /// assigned.
        /// </summary>
        public double ScreenWidth { get; set; }

        public double ScreenHeight { get; set; }

        /// <summary>
        /// Unset reads null; the value persists across restarts once written.
        /// </summary>
        public string UserName {
            get {
                return AppSettings.GetValueOrDefault(_userName, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_userName, value,null);
            }
        }

        /// <summary>
        /// Stored separately from UserName; unset reads null.
        /// </summary>
        public string TravelBankUserName {
            get {
                return AppSettings.GetValueOrDefault(_travelBankuserName, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_travelBankuserName, value, null);
            }
        }

        /// <summary>
        /// Kept as free text; unset reads null.
        /// </summary>
        public string LoginType {
            get {
                return AppSettings.GetValueOrDefault(_loginType, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_loginType, value, null);
            }
        }

        /// <summary>
        /// Stored as the raw pattern text; it is null until set, so callers must handle a missing
        /// pattern.
        /// </summary>
        public string CreditCardNumberRegx {
            get {
                return AppSettings.GetValueOrDefault(_creditCardNumberRegx, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_creditCardNumberRegx, value,null);

            }
        }

        bool isConnected;

        /// <summary>
        /// Session-only connectivity flag; only real changes raise PropertyChanged.
        /// </summary>
        public bool IsConnected {
            get { return isConnected; }
            set {
                if (isConnected == value)
                    return;
                isConnected = value;
                OnPropertyChanged(nameof(IsConnected));
            }
        }

        /// <summary>
        /// Starts as an empty string, so reads made before any assignment return "" rather than
        /// null.
        /// </summary>
        string appInstanceId = "";

        /// <summary>
        /// Null assignments are ignored, so the getter never returns null. Each non-null set raises
        /// PropertyChanged even when the value is unchanged.
        /// </summary>
        public string AppInstanceId {
            get { return appInstanceId; }
            set {
                if (value == null) {
                    return;
                }
                appInstanceId = value;
                OnPropertyChanged(nameof(AppInstanceId));
            }
        }

        string firebaseToken;
        /// <summary>
        /// Starts null. Once a value is set, a later null assignment is ignored and cannot clear
        /// it. Each non-null set notifies, even if the value is the same.
        /// </summary>
        public string FirebaseToken {
            get { return firebaseToken; }
            set {
                if (value == null) {
                    return;
                }
                firebaseToken = value;
                OnPropertyChanged(nameof(FirebaseToken));
            }
        }

        /// <summary>
        /// A plain auto-property: not persisted and no change event.
        /// </summary>
        public bool IsDynamicLinkUsed { get; set; }

        bool _isDymanicForPayment;
        /// <summary>
        /// There is no equality check, so every assignment raises PropertyChanged.
        /// </summary>
        public bool IsDynamicLinkForPayment {
            get { return _isDymanicForPayment; }
            set {
                _isDymanicForPayment = value;
                OnPropertyChanged(nameof(IsDynamicLinkForPayment));
            }
        }

        /// <summary>
        /// A plain auto-property holding the model in memory; it is null until assigned and raises
        /// no event.
        /// </summary>
        public DynamicLinkModel DynamicLinkModel { get; set; }

        string isAnalyticsEnabled = "analyticsSettings";
        /// <summary>
        /// Defaults to true when unset, unlike the other persisted flags here, which default to
        /// false.
        /// </summary>
        public bool IsAnalyticsEnabled {
            get {
                return AppSettings.GetValueOrDefault(isAnalyticsEnabled, true,null);
            }
            set {
                AppSettings.AddOrUpdateValue(isAnalyticsEnabled, value,null);
            }
        }

        string isCustomEventUsed = "isCustomEventUsed";

        /// <summary>
        /// Reads false until a value is stored.
        /// </summary>
        public bool IsCustomEventUsed {
            get {
                return AppSettings.GetValueOrDefault(isCustomEventUsed, false,null);
            }
            set {
                AppSettings.AddOrUpdateValue(isCustomEventUsed, value,null);
            }
        }

        string isCustomEventNotificationDeliverd = "isCustomEventNotificationDeliverd";

        /// <summary>
        /// Reads false until a value is stored.
        /// </summary>
        public bool IsCustomEventNotificationDeliverd {
            get {
                return AppSettings.GetValueOrDefault(isCustomEventNotificationDeliverd, false,null);
            }
            set {
                AppSettings.AddOrUpdateValue(isCustomEventNotificationDeliverd, value,null);
            }
        }

        string isAppInBackground = "isAppInBackground";

        /// <summary>
        /// Persisted rather than held in memory, so a value written before the process ended is
        /// read back on the next start.
        /// </summary>
        public bool IsAppInBackground {
            get {
                return AppSettings.GetValueOrDefault(isAppInBackground, false,null);
            }
            set {
                AppSettings.AddOrUpdateValue(isAppInBackground, value,null);
            }
        }

        /// <summary>
        /// Reads and writes the entry whose key is held in the public _shebamilsaccesstoken field;
        /// unset reads null.
        /// </summary>
        public string selroRiaAccessToken {
            get {
                return AppSettings.GetValueOrDefault(_shebamilsaccesstoken,null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_shebamilsaccesstoken, value,null);
            }
        }

        /// <summary>
        /// Unset reads null; this and the profile properties below persist until overwritten.
        /// </summary>
        public string Title {
            get {
                return AppSettings.GetValueOrDefault(_title,null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_title, value,null);
            }
        }

        public string FlyerID {
            get {
                return AppSettings.GetValueOrDefault(_flyerID, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_flyerID, value,null);
            }
        }

        /// <summary>
        /// Reads false until set; being persisted, the logged-in state survives restarts.
        /// </summary>
        public bool UserLoggedIn {
            get {
                return AppSettings.GetValueOrDefault (_userLoggedIn, false,null);
            }
            set {
                AppSettings.AddOrUpdateValue (_userLoggedIn, value,null);
            }
        }

        /// <summary>
        /// Unset reads null.
        /// </summary>
        public string FirstName {
            get {
                return AppSettings.GetValueOrDefault (_firstName, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue (_firstName, value,null);
            }
        }

        public string LastName {
            get {
                return AppSettings.GetValueOrDefault (_lastName, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue (_lastName, value,null);
            }
        }

        public string MiddleName {
            get {
                return AppSettings.GetValueOrDefault (_middleName, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue (_middleName, value,null);
            }
        }
        /// <summary>
        /// Kept as free text; unset reads null.
        /// </summary>
        public string Gender {
            get {
                return AppSettings.GetValueOrDefault(_gender, null, null);
            }
            set {
                AppSettings.AddOrUpdateValue (_gender, value,null);
            }
        }

        public string PhoneCountryCode
        {
            get {
                return AppSettings.GetValueOrDefault(_phoneCountryCode, null, null);
            }
            set {
                AppSettings.AddOrUpdateValue(_phoneCountryCode, value,null);
            }
        }

        /// <summary>
        /// An int that reads 0 when unset.
        /// </summary>
        public int StatusMiles {
            get {
                return AppSettings.GetValueOrDefault (_statusMiles, 0,null);
            }
            set {
                AppSettings.AddOrUpdateValue (_statusMiles, value,null);
            }
        }

        /// <summary>
        /// A bool despite the numeric-sounding name; it reads false when unset.
        /// </summary>
        public bool HighestLevel {
            get {
                return AppSettings.GetValueOrDefault(_highestLevel, false, null);
            }
            set {
                AppSettings.AddOrUpdateValue (_highestLevel, value,null);
            }
        }
        /// <summary>
        /// The key comes from the public _curStatusMiles field; unset reads 0.
        /// </summary>
        public int CurStatusMiles {
            get {
                return AppSettings.GetValueOrDefault(_curStatusMiles, 0, null);
            }
            set {
                AppSettings.AddOrUpdateValue (_curStatusMiles, value,null);
            }
        }

        /// <summary>
        /// Unset reads null; the member address properties below follow the same pattern.
        /// </summary>
        public string MemberCity {
            get {
                return AppSettings.GetValueOrDefault(_memberCity, null, null);
            }
            set {
                AppSettings.AddOrUpdateValue(_memberCity, value,null);
            }
        }

        public string MemberCountry {
            get {
                return AppSettings.GetValueOrDefault(_memberCountry,null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_memberCountry, value,null);
            }
        }
        public string MemberCountryCode {
            get {
                return AppSettings.GetValueOrDefault(_memberCountryCode, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_memberCountryCode, value,null);
            }
        }
        public string MemberAddressLine1 {
            get {
                return AppSettings.GetValueOrDefault(_memberAddressLine1, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_memberAddressLine1, value,null);
            }
        }

        public string MemberZip {
            get {
                return AppSettings.GetValueOrDefault(_memberZip,null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_memberZip, value,null);
            }
        }

        public string MemberPhoneNumber {
            get {
                return AppSettings.GetValueOrDefault(_memberPhoneNumber, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_memberPhoneNumber, value,null);
            }
        }
        public string MemberProvince {
            get {
                return AppSettings.GetValueOrDefault(_memberProvince,null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_memberProvince, value,null);
            }
        }
        /// <summary>
        /// Stored as a string, not a DateTime, so its format is whatever the writer passed in.
        /// </summary>
        public string EnrollmentDate {
            get {
                return AppSettings.GetValueOrDefault(_enrollmentDate,null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_enrollmentDate, value,null);
            }
        }
        /// <summary>
        /// An int that reads 0 when unset.
        /// </summary>
        public int AwardMiles {
            get {
                return AppSettings.GetValueOrDefault (_awardMiles, 0,null);
            }
            set {
                AppSettings.AddOrUpdateValue (_awardMiles, value,null);
            }
        }

        /// <summary>
        /// Stored separately from CurrentMembershipTierLevel; both read null when unset.
        /// </summary>
        public string CurrentTierLevel {
            get {
                return AppSettings.GetValueOrDefault(_currentTierLevel, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_currentTierLevel, value,null);
            }
        }

        public string CurrentMembershipTierLevel {
            get {
                return AppSettings.GetValueOrDefault(_currentMembershipTierLevel, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_currentMembershipTierLevel,value,null);
            }
        }

        public string PhoneNumber {
            get {
                return AppSettings.GetValueOrDefault(_phoneNumber, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_phoneNumber,value,null);
            }
        }
        public string OtherPhoneNumber {
            get {
                return AppSettings.GetValueOrDefault(_otherPhoneNumber, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_otherPhoneNumber,value,null);
            }
        }
        /// <summary>
        /// Kept as text, like EnrollmentDate; no date parsing happens here.
        /// </summary>
        public string BirthDate {
            get {
                return AppSettings.GetValueOrDefault(_birthDate, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_birthDate,value,null);
            }
        }
        public string ExpiryDateOnCard {
            get {
                return AppSettings.GetValueOrDefault(_expiryDateOnCard, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_expiryDateOnCard,value,null);
            }
        }
        public string EmailAddress {
            get {
                return AppSettings.GetValueOrDefault(_emailAddress, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_emailAddress,value,null);
            }
        }
        public string PassportNumber {
            get {
                return AppSettings.GetValueOrDefault(_passportNumber, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_passportNumber,value,null);
            }
        }

        /// <summary>
        /// An auto-property that holds the storage key. Its public setter lets callers point
        /// DrareviaMilsAccessToken at a different stored entry.
        /// </summary>
        public string _drareviaMilsAccessToken { get; set; } = "_drareviaMilsAccessToken";

        /// <summary>
        /// Uses whatever key _drareviaMilsAccessToken holds at the time of each call; unset reads
        /// null.
        /// </summary>
        public string DrareviaMilsAccessToken {
            get {
                return AppSettings.GetValueOrDefault(_drareviaMilsAccessToken, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_drareviaMilsAccessToken, value,null);
            }
        }

        /// <summary>
        /// A float that reads 0f when unset.
        /// </summary>
        public float CompletedProfilePercentage {
            get {
                return AppSettings.GetValueOrDefault(completedProfilePercentage, 0f,null);
            }
            set {
                AppSettings.AddOrUpdateValue(completedProfilePercentage, value, null);
            }
        }

        /// <summary>
        /// An int that reads 0 when unset; it is stored independently of the current miles values.
        /// </summary>
        public int StatusMilesForTheNextTier {
            get {
                return AppSettings.GetValueOrDefault(statusMilesForTheNextTier, 0,null);
            }
            set {
                AppSettings.AddOrUpdateValue(statusMilesForTheNextTier, value, null);
            }
        }

        public int QualifyingSegmentForTheNextTier {
            get {
                return AppSettings.GetValueOrDefault(qualifyingSegmentForTheNextTier, 0,null);
            }
            set {
                AppSettings.AddOrUpdateValue(qualifyingSegmentForTheNextTier, value,null);
            }
        }

        /// <summary>
        /// Unset reads null.
        /// </summary>
        public string NextTierLevel {
            get {
                return AppSettings.GetValueOrDefault(nextTierLevel, null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(nextTierLevel, value,null);
            }
        }

        /// <summary>
        /// A date kept as text; unset reads null.
        /// </summary>
        public string MilesExpirationDate {
            get {
                return AppSettings.GetValueOrDefault(milesExpirationDate,null,null);
            }
            set {
                AppSettings.AddOrUpdateValue(milesExpirationDate, value,null);
            }
        }

        /// <summary>
        /// An int that reads 0 when unset.
        /// </summary>
        public int CurrentQalfiyingSegment {
            get {
                return AppSettings.GetValueOrDefault(currentQalfiyingSegment, 0,null);
            }
            set {
                AppSettings.AddOrUpdateValue(currentQalfiyingSegment, value,null);
            }
        }

        /// <summary>
        /// An int that reads 0 when unset; it is kept apart from MilesExpirationDate.
        /// </summary>
        public int MilesAmountToExpiry {
            get {
                return AppSettings.GetValueOrDefault(milesAmountToExpiry, 0,null);
            }
            set {
                AppSettings.AddOrUpdateValue(milesAmountToExpiry, value,null);
            }
        }

        /// <summary>
        /// Each consent flag reads false while its key is absent, so a missing entry counts as not
        /// given.
        /// </summary>
        public bool Consent_Email_Marketing {
            get {
                return AppSettings.GetValueOrDefault(_consent_Email_Marketing, false,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_consent_Email_Marketing, value,null);
            }
        }

        public bool Consent_ETHoliday {
            get {
                return AppSettings.GetValueOrDefault(_consent_ETHoliday, false,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_consent_ETHoliday, value,null);
            }
        }

        public bool Consent_Newsletter {
            get {
                return AppSettings.GetValueOrDefault(_consent_Newsletter, false,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_consent_Newsletter, value,null);
            }
        }

        public bool Consent_SMS {
            get {
                return AppSettings.GetValueOrDefault(_consent_SMS, false,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_consent_SMS, value,null);
            }
        }

        /// <summary>
        /// Reads false until stored, using the same rule as the other consent flags.
        /// </summary>
        public bool Consent_checked {
            get {
                return AppSettings.GetValueOrDefault(_consent_checked, false,null);
            }
            set {
                AppSettings.AddOrUpdateValue(_consent_checked, value,null);
            }
        }

        /// <summary>
        /// Every caller passes nameof explicitly, so the CallerMemberName default is not relied on.
        /// The null-conditional call skips raising the event when no handler is attached.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string name = "") {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Raised only by the in-memory properties and NumberOfNotifications, each time with that
        /// property's name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
