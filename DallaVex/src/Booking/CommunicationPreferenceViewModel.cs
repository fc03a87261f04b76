/*
 * Manages consent settings for four communication channels (email marketing, holidays, newsletter,
 * SMS), each with a bound flag and a pair of icon colors. The constructor seeds the colors from
 * the stored Settings and wires the commands. PrepareSubscription then loads the flags from the
 * local cache or, when that is empty, from Settings. The channel commands change a flag and its
 * colors in memory only, and the info command opens a popup describing a channel.
 * SubscribeCommunicationpreference sends the flags for the stored member id and, on a success
 * reply, writes the result to the cache and Settings and leaves the page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DallaVex.Shared;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using static DallaVex.Shared.OperationStatus;

namespace DallaVex.Booking
{
    public class CommunicationPreferenceViewModel : BaseViewModel
    {
        ConsentAcceptanceRes consentAcceptance;
        /// <summary>
        /// OnInfoIconClicked builds this popup content, replacing the whole collection on each tap
        /// rather than editing it.
        /// </summary>
        ObservableCollection<PreferencePopUpModel> preferencePopUpModel;
        /// <summary>
        /// These are the consent flags for the four channels. SubscribeCommunicationpreference
        /// sends these, not the Settings values.
        /// </summary>
        bool isConsent_Email_Marketing;
        bool isConsent_ETHoliday;
        bool isConsent_Newsletter;
        bool isConsent_SMS;
        /// <summary>
        /// This is sent with the subscription request and is set from the inverse of the stored
        /// Settings value on each subscribe.
        /// </summary>
        bool consent_checked;
        /// <summary>
        /// Each channel has an Active/InActive icon color pair. In every assignment in this class
        /// the Active color is disabledTextColor. Only the InActive color changes: etColor when the
        /// channel is on, disabledTextColor when it is off.
        /// </summary>
        Color consent_NewsletterInActiveIconColor;
        Color consent_NewsletterActiveIconColor;
        Color consent_Email_MarketingInActiveIconColor;
        Color consent_Email_MarketingActiveIconColor;
        Color consent_ETHolidayInActiveIconColor;
        Color consent_ETHolidayActiveIconColor;
        Color consent_SMSActiveIconColor;
        Color consent_SMSInActiveIconColor;

        /// <summary>
        /// This local cache holds consent results per member. A successful subscribe writes to it
        /// and PrepareSubscription reads from it.
        /// </summary>
        CommunicationPreferenceCatch communicationPreference = new CommunicationPreferenceCatch();

        public ConsentAcceptanceRes ConsentAcceptanceRes
        {
            get { return consentAcceptance; }
            set
            {
                consentAcceptance = value;
                SetPropertyChanged(nameof(ConsentAcceptanceRes));
            }
        }
        /// <summary>
        /// The setter replaces the whole collection and raises notification. OnInfoIconClicked
        /// relies on this by assigning a new one-item collection per tap.
        /// </summary>
        public ObservableCollection<PreferencePopUpModel> PreferencePopUpModel
        {
            get { return preferencePopUpModel; }
            set
            {
                preferencePopUpModel = value;
                SetPropertyChanged(nameof(PreferencePopUpModel));
            }
        }
        public bool IsConsent_Email_Marketing
        {
            get { return isConsent_Email_Marketing; }
            set
            {
                isConsent_Email_Marketing = value;
                SetPropertyChanged(nameof(IsConsent_Email_Marketing));
            }
        }
        public bool IsConsent_ETHoliday
        {
            get { return isConsent_ETHoliday; }
            set
            {
                isConsent_ETHoliday = value;
                SetPropertyChanged(nameof(IsConsent_ETHoliday));
            }
        }
        public bool IsConsent_Newsletter
        {
            get { return isConsent_Newsletter; }
            set
            {
                isConsent_Newsletter = value;
                SetPropertyChanged(nameof(IsConsent_Newsletter));
            }
        }
        public bool IsConsent_SMS
        {
            get { return isConsent_SMS; }
            set
            {
                isConsent_SMS = value;
                SetPropertyChanged(nameof(IsConsent_SMS));
            }
        }
        /// <summary>
        /// The channel commands never change this. Only the Settings fallback in
        /// PrepareSubscription and SubscribeCommunicationpreference do.
        /// </summary>
        public bool Consent_checked
        {
            get { return consent_checked; }
            set { consent_checked = value; SetPropertyChanged(nameof(Consent_checked)); }
        }

        public Color Consent_NewsletterInActiveIconColor
        {
            get
            {
                return consent_NewsletterInActiveIconColor;
            }
            set
            {
                consent_NewsletterInActiveIconColor = value;
                SetPropertyChanged(nameof(Consent_NewsletterInActiveIconColor));
            }
        }
        public Color Consent_NewsletterActiveIconColor
        {
            get
            {
                return consent_NewsletterActiveIconColor;
            }
            set
            {
                consent_NewsletterActiveIconColor = value;
                SetPropertyChanged(nameof(Consent_NewsletterActiveIconColor));
            }
        }

        public Color Consent_Email_MarketingInActiveIconColor
        {
            get
            {
                return consent_Email_MarketingInActiveIconColor;
            }
            set
            {
                consent_Email_MarketingInActiveIconColor = value;
                SetPropertyChanged(nameof(Consent_Email_MarketingInActiveIconColor));
            }
        }
        public Color Consent_Email_MarketingActiveIconColor
        {
            get
            {
                return consent_Email_MarketingActiveIconColor;
            }
            set
            {
                consent_Email_MarketingActiveIconColor = value;
                SetPropertyChanged(nameof(Consent_Email_MarketingActiveIconColor));
            }
        }

        public Color Consent_ETHolidayInActiveIconColor
        {
            get
            {
                return consent_ETHolidayInActiveIconColor;
            }
            set
            {
                consent_ETHolidayInActiveIconColor = value;
                SetPropertyChanged(nameof(Consent_ETHolidayInActiveIconColor));
            }
        }
        public Color Consent_ETHolidayActiveIconColor
        {
            get
            {
                return consent_ETHolidayActiveIconColor;
            }
            set
            {
                consent_ETHolidayActiveIconColor = value;
                SetPropertyChanged(nameof(Consent_ETHolidayActiveIconColor));
            }
        }

        public Color Consent_SMSActiveIconColor
        {
            get
            {
                return consent_SMSActiveIconColor;
            }
            set
            {
                consent_SMSActiveIconColor = value;
                SetPropertyChanged(nameof(Consent_SMSActiveIconColor));
            }
        }
        public Color Consent_SMSInActiveIconColor
        {
            get
            {
                return consent_SMSInActiveIconColor;
            }
            set
            {
                consent_SMSInActiveIconColor = value;
                SetPropertyChanged(nameof(Consent_SMSInActiveIconColor));
            }
        }

        public CommunicationPreferenceViewModel()
        {
            // Icon colors are seeded from the stored Settings flags with the same mapping as the
            // toggle handlers: on gives etColor for InActive, off gives disabledTextColor. Both
            // keys must exist in the application resources as Color values for these lookups and
            // casts to succeed.
            if (Settings.Current.Consent_Newsletter == true)
            {
                Consent_NewsletterActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_NewsletterInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["etColor"];
            }
            else
            {
                Consent_NewsletterActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_NewsletterInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
            }

            if (Settings.Current.Consent_Email_Marketing == true)
            {
                Consent_Email_MarketingActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_Email_MarketingInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["etColor"];
            }

            else
            {
                Consent_Email_MarketingActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_Email_MarketingInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
            }

            if (Settings.Current.Consent_ETHoliday == true)
            {
                Consent_ETHolidayActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_ETHolidayInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["etColor"];
            }

            else
            {
                Consent_ETHolidayActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_ETHolidayInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
            }

            if (Settings.Current.Consent_SMS == true)
            {
                Consent_SMSActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_SMSInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["etColor"];
            }

            else
            {
                Consent_SMSActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_SMSInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
            }
            // The bound flags start false whatever Settings holds. They only take stored values
            // once PrepareSubscription runs.
            IsConsent_Email_Marketing = false;
            IsConsent_ETHoliday = false;
            IsConsent_Newsletter = false;
            IsConsent_SMS = false;
            // Each channel command gets a string from the view. 'Active' turns the channel on, and
            // any other value, null included, turns it off.
            SubscribeCommand = new Command(() => { SubscribeCommunicationpreference(); });
            OnConsent_ETHolidayCommand = new Xamarin.Forms.Command<string>((consent_ETHoliday) => { OnConsent_ETHolidayClicked(consent_ETHoliday); });
            OnConsent_Email_MarketingCommand = new Xamarin.Forms.Command<string>((consent_Email_Marketing) => { OnConsent_Email_Marketing_Clicked(consent_Email_Marketing); });
            OnConsent_NewsletterCommand = new Xamarin.Forms.Command<string>((consent_Newsletter) => { OnConsent_Newsletter_Clicked(consent_Newsletter); });
            OnConsent_SMSCommand = new Xamarin.Forms.Command<string>((consent_SMS) => { OnConsent_SMS_Clicked(consent_SMS); });
            // The info command passes a channel key such as 'Consent_SMS' to choose which popup
            // content to show.
            InfoIconCommand = new Xamarin.Forms.Command<string>((infoEmailOfferFromEthiopian) => { OnInfoIconClicked(infoEmailOfferFromEthiopian); });
            ClickHereCommand = new Xamarin.Forms.Command(()=> ClickHere_Clicked());
            PreferencePopUpModel = new ObservableCollection<Booking.PreferencePopUpModel>();
        }

        /// <summary>
        /// Pushes the preference web page onto the navigation stack. It is async void, so the
        /// command does not await it.
        /// </summary>
        private async void ClickHere_Clicked()
        {
            await Shared.PageService.GetPageServiceInstance.OnPushAsync(new PreferenceWebView());
        }

        /// <summary>
        /// Builds a one-item popup model for the given channel key and shows it as a popup. Keys
        /// are matched exactly and case-sensitively against the four channel names.
        /// </summary>
        private async void OnInfoIconClicked(string infoEmailOfferFromEthiopian)
        {
            if (infoEmailOfferFromEthiopian == "Consent_Email_Marketing")
            {
                PreferencePopUpModel = new ObservableCollection<Booking.PreferencePopUpModel>
                {
                    new PreferencePopUpModel()
                {
                    PopupTitle = Resources.YouWillReceiveEmailsFromEthiopianAirlinesRegarding,
                    PopupBody = new List<string>()
                    {
                        Resources.EthiopianNews,
                        Resources.PromotionalFares,
                        Resources.ETBestFareOffers,
                    }
                }
                };
            }

            else if (infoEmailOfferFromEthiopian == "Consent_ETHoliday")
            {
                PreferencePopUpModel = new ObservableCollection<Booking.PreferencePopUpModel>
                {
                    new PreferencePopUpModel()
                {
                    PopupTitle = Resources.YouWillReceiveEmailsFromETHolidaysRegarding,
                    PopupBody = new List<string>()
                    {
                        Resources.TourPackages,
                        Resources.SpecialOffers,
                    }
                }
                };
            }
            else if (infoEmailOfferFromEthiopian == "Consent_Newsletter")
            {
                PreferencePopUpModel= new ObservableCollection<Booking.PreferencePopUpModel>
                {
                    new PreferencePopUpModel()
                {
                    PopupTitle = Resources.TheRegularSelroRiaSelroRiaNewsletterBringsYou ,
                    PopupBody = new List<string>()
                    {
                        Resources.LatestPromotionsAndOffersToEarnAndRedeemMilesOnEthiopianItsPartners,
                        Resources.NewProgramFeaturesAndImportantSelroRiaProgramChanges,
                        Resources.NewEthiopianAirlinesRoutes,
                        Resources.EthiopianAirlinesSpecialOffersLikePriceDiscountsHolidayPackages,
                        Resources.EthiopianAirlinesNews,
                    }
                }
                };
            }
            else if(infoEmailOfferFromEthiopian == "Consent_SMS")
            {
                PreferencePopUpModel = new ObservableCollection<Booking.PreferencePopUpModel>
                {
                    new PreferencePopUpModel()
                {
                    PopupTitle = Resources.YouWillReceiveTextMessageFromEthiopianAirlinesInSomeSpecialOccasionsRegarding,
                    PopupBody = new List<string>()
                    {
                        Resources.MilesExpiryAndTierProgress,
                        Resources.LatestPromotionsAndOffers,
                        Resources.NewEthiopianAirlinesRoutes
                    }
                }
                };
            }
            // An unrecognised key leaves the previous collection in place. On a fresh instance
            // that is the empty one from the constructor, so Count is 0 and no popup is pushed.
            // The true argument animates the push.
            if (PreferencePopUpModel != null && PreferencePopUpModel.Count > 0)
            {
                await PopupNavigation.Instance.PushAsync(new CommunicationPreferencePopUp(PreferencePopUpModel) { },true);
            }
        }

        /// <summary>
        /// For example, 'Active' sets IsConsent_Email_Marketing true and the InActive color to
        /// etColor, while 'Inactive' or null sets it false and both colors to disabledTextColor.
        /// Nothing is saved until subscribe.
        /// </summary>
        private void OnConsent_Email_Marketing_Clicked(string consent_Email_Marketing)
        {
            if (consent_Email_Marketing == "Active")
            {
                IsConsent_Email_Marketing = true;
                Consent_Email_MarketingActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_Email_MarketingInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["etColor"];
            }
            else
            {
                Consent_Email_MarketingActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_Email_MarketingInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                IsConsent_Email_Marketing = false;
            }
        }
        /// <summary>
        /// Follows the same on/off pattern as the email-marketing handler, for the newsletter flag
        /// and colors.
        /// </summary>
        private void OnConsent_Newsletter_Clicked(string consent_Newsletter)
        {
            if (consent_Newsletter == "Active")
            {
                IsConsent_Newsletter = true;
                Consent_NewsletterActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_NewsletterInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["etColor"];
            }
            else
            {
                IsConsent_Newsletter = false;
                Consent_NewsletterActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_NewsletterInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
            }
        }
        /// <summary>
        /// Follows the same on/off pattern, for the holiday flag and colors.
        /// </summary>
        private void OnConsent_ETHolidayClicked(string consent_ETHoliday)
        {
            if(consent_ETHoliday== "Active")
            {
                IsConsent_ETHoliday = true;
                Consent_ETHolidayActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_ETHolidayInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["etColor"];
            }

            else
            {
                IsConsent_ETHoliday = false;
                Consent_ETHolidayActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_ETHolidayInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
            }
        }
        /// <summary>
        /// Follows the same on/off pattern, for the SMS flag and colors.
        /// </summary>
        private void OnConsent_SMS_Clicked(string consent_SMS)
        {
            if(consent_SMS== "Active")
            {
                IsConsent_SMS = true;
                Consent_SMSActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_SMSInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["etColor"];
            }
            else
            {
                IsConsent_SMS = false;
                Consent_SMSActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
                Consent_SMSInActiveIconColor = (Color)Xamarin.Forms.Application.Current.Resources["disabledTextColor"];
            }
        }
        /// <summary>
        /// Writes a server result to the local cache. Because it is async void, callers such as
        /// SubscribeCommunicationpreference carry on without waiting for the write to finish.
        /// </summary>
        public async void SaveCommunicationpreference(ConsentAcceptanceRes consentAcceptanceRes)
        {
            await communicationPreference.SaveConsentAcceptanceAsync(consentAcceptanceRes);
        }

        /// <summary>
        /// Loads the consent flags for one member. With a non-empty cache it uses the first entry
        /// whose MemberID equals membershipId. If no entry matches, the flags keep their current
        /// values and Consent_checked is left untouched. Only a null or empty cache falls back to
        /// Settings, which also restores Consent_checked.
        /// </summary>
        public async void PrepareSubscription(string membershipId)
        {
            var consentAcceptance = await communicationPreference.GetConsentAcceptanceAsync();
            if (consentAcceptance != null && consentAcceptance.Count > 0)
            {
                // The MemberID match is an exact string comparison, and with duplicates the first
                // cached entry wins.
                var settings = consentAcceptance.Where(membership => membership.MemberID == membershipId).FirstOrDefault();
                if (settings != null)
                {
                    IsConsent_Email_Marketing = settings.Consent_Email_Marketing;
                    IsConsent_ETHoliday = settings.Consent_ETHoliday;
                    IsConsent_Newsletter = settings.Consent_Newsletter;
                    IsConsent_SMS = settings.Consent_SMS;
                }
            }
            else
            {
                IsConsent_Email_Marketing = Settings.Current.Consent_Email_Marketing;
                IsConsent_ETHoliday = Settings.Current.Consent_ETHoliday;
                IsConsent_Newsletter = Settings.Current.Consent_Newsletter;
                IsConsent_SMS = Settings.Current.Consent_SMS;
                Consent_checked = Settings.Current.Consent_checked;
            }
        }
        /// <summary>
        /// Sends the four current flags for the stored member id. Does nothing when
        /// Settings.Current or its FlyerID is null. A new service instance is created on each call.
        /// </summary>
        public async void SubscribeCommunicationpreference()
        {
            var selroRiaService = new SelroRiaService(new ApiSelroRiaService());
            if (Settings.Current?.FlyerID != null)
            {
                // Consent_checked is sent as the inverse of the stored value: stored false sends
                // true, stored true sends false. The stored value itself is only updated from the
                // reply further down.
                if (Settings.Current.Consent_checked == false)
                {
                    Consent_checked = true;
                }
                else
                {
                    Consent_checked = false;
                }
                using (new HUD())
                {
                    var fetchResponse = await selroRiaService.CommunicationPreferenceAsync(new ConsentAcceptanceReq()
                    {
                        MemberID = Settings.Current.FlyerID,
                        Consent_checked = Consent_checked,
                        Consent_Email_Marketing = IsConsent_Email_Marketing,
                        Consent_ETHoliday = IsConsent_ETHoliday,
                        Consent_Newsletter = IsConsent_Newsletter,
                        Consent_SMS = IsConsent_SMS,
                    }, Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    if (fetchResponse != null)
                    {
                        // Success means the reply Message matches the name of
                        // OperationStatus.Success, ignoring case. Any other Message, null
                        // included, is shown to the user and nothing is saved.
                        if (!string.Equals(fetchResponse.Message, Enum.GetName(typeof(OperationStatus), Success), StringComparison.OrdinalIgnoreCase))
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(fetchResponse.Message);
                            return;
                        }
                        // After success the order is: cache write (not awaited), confirmation
                        // toast, page pop, then Settings updated from the reply rather than from
                        // the values sent, so the stored flags reflect what the server returned.
                        SaveCommunicationpreference(fetchResponse);
                        Resources.YourSubscriptionHasBeenConfirmed.ToToast();
                        await PageService.GetPageServiceInstance.OnPopAsync();
                        Settings.Current.Consent_Email_Marketing = fetchResponse.Consent_Email_Marketing;
                        Settings.Current.Consent_ETHoliday = fetchResponse.Consent_ETHoliday;
                        Settings.Current.Consent_Newsletter = fetchResponse.Consent_Newsletter;
                        Settings.Current.Consent_SMS = fetchResponse.Consent_SMS;
                        Settings.Current.Consent_checked = fetchResponse.Consent_checked;

                    }
                    else
                    {
                        // A null reply only shows a toast. The cache and Settings stay unchanged
                        // and the page stays open.
                        Resources.ResponseDateIsNull.ToToast();
                    }
                }
            }
        }
        /// <summary>
        /// The constructor creates these once, and the private setters stop views from replacing
        /// them.
        /// </summary>
        public ICommand InfoIconCommand { private set; get; }
        public ICommand SubscribeCommand { private set; get; }
        public ICommand OnConsent_Email_MarketingCommand { private set; get; }
        public ICommand OnConsent_ETHolidayCommand { private set; get; }
        public ICommand OnConsent_NewsletterCommand { private set; get; }
        public ICommand OnConsent_SMSCommand { private set; get; }
        public ICommand ClickHereCommand { private set; get; }
    }
}
