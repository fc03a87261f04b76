/*
 * Loads the privacy policy list from a privacy policy service and turns each returned entry into a
 * PrivacyPolicyView for the page to bind to. It also handles a tapped policy and the close button.
 * PrepareViewModel must be awaited before the list holds anything. Any non-OK status is reported
 * to the user, except a session-expired message, which starts the booking session-expired flow
 * instead. Selecting a policy works like an accordion on platforms other than iOS, while on iOS
 * every entry starts expanded and stays that way. Closing pops either a modal page or a navigation
 * page, depending on IsModalPage.
 */
using DallaVex.Booking.Abstractions.PrivacyPolicy;
using DallaVex.Booking.Helpers;
using DallaVex.Booking.Services.PrivacyPolicy;
using DallaVex.Shared;
using Fusillade;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;


namespace DallaVex.Booking
{
    public class PrivacyPolicyViewModel : BaseViewModel
    {

        #region private
        private IPrivacyPolicyService privacyPolicyService;
        private bool isPrivacyPolicyNotFound;
        private bool isPrivacyPolicyFound;
        private ObservableCollection<PrivacyPolicyView> privacyPolicies;
        #endregion

        #region public
        public ICommand OnPrivacyPolicySelectedCommand { private set; get; }
        public ICommand OnCloseButtonClicked { private set; get; }
        public bool IsModalPage { get; set; }

        public bool IsPrivacyPolicyNotFound
        {
            get
            {
                return isPrivacyPolicyNotFound;
            }

            set
            {
                isPrivacyPolicyNotFound = value;
                SetPropertyChanged(nameof(IsPrivacyPolicyNotFound));
            }
        }

        public bool IsPrivacyPolicyFound
        {
            get
            {
                return isPrivacyPolicyFound;
            }
            set
            {
                isPrivacyPolicyFound = value;
                SetPropertyChanged(nameof(IsPrivacyPolicyFound));
            }
        }
        public ObservableCollection<PrivacyPolicyView> PrivacyPolicies
        {
            get
            {
                return privacyPolicies;
            }

            set
            {
                privacyPolicies = value;
                SetPropertyChanged(nameof(PrivacyPolicies));
            }
        }
        #endregion

        #region constructors
        public PrivacyPolicyViewModel() : this(null)
        {
        }

        public PrivacyPolicyViewModel(IPrivacyPolicyService _iPrivacyPolicyService) : base()
        {
            // When no service is passed in, as with the parameterless constructor, a default
            // PrivacyPolicyService wrapping an ApiPrivacyPolicyService is built, so
            // privacyPolicyService is never null.
            this.privacyPolicyService = _iPrivacyPolicyService ?? new PrivacyPolicyService(new ApiPrivacyPolicyService(null));

            OnPrivacyPolicySelectedCommand = new Command<PrivacyPolicyView>(PrivacyPolicy => OnPrivacyPolicySelected(PrivacyPolicy));
            OnCloseButtonClicked = new Command(async () => await CloseButtonClicked());
            
        }
        #endregion

        #region public methods

        public async Task PrepareViewModel()
        {
            try
            {

                var result = await privacyPolicyService.GetPrivacyPolicyList(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
               
                if (result?.StatusAPI != null)
                {
                    // StatusAPI is compared case-insensitively with the name of
                    // OperationStatus.OK, so "ok" and "OK" both count as success.
                    if (string.Equals(result.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                    {
                        // A null or empty list leaves PrivacyPolicies and IsPrivacyPolicyFound
                        // exactly as they were.
                        if (result.privacyPolicyList?.Count > 0)
                        {
                            // A fresh collection replaces any earlier one, so calling
                            // PrepareViewModel again rebuilds the list instead of appending to it.
                            PrivacyPolicies = new ObservableCollection<PrivacyPolicyView>();

                            foreach (var item in result.privacyPolicyList)
                            {

                                if (item != null)
                                {
                                    // Title and description are trimmed. On iOS each entry starts
                                    // expanded, and OnPrivacyPolicySelected returns early there,
                                    // so the entries stay expanded.
                                    PrivacyPolicies.Add(new PrivacyPolicyView
                                    {
                                        Title = item.Title?.Trim(),
                                        Discription = item.Discription?.Trim(),
                                        IsHtmlContent = item.IsHtmlContent,
                                        IsInformtionExpand = Device.RuntimePlatform == "iOS" ? true : false,
                                        IsDeviceiOS = Device.RuntimePlatform == "iOS" ? true : false,
                                    });
                                }
                            }

                            // Null entries are skipped, so a list made only of nulls leaves the
                            // collection empty and IsPrivacyPolicyFound unset.
                            if (PrivacyPolicies?.Count > 0)
                            {
                                IsPrivacyPolicyFound = true;
                            }
                        }
                        
                    }
                    else
                    {
                        // A session-expired message hands control to
                        // BookingUtility.BookingSessionExpired and returns, so no error message is
                        // shown.
                        if (result.MessageAPI != null && result.MessageAPI.Equals(Shared.Helpers.MessageUtility.SessionExpaired, StringComparison.OrdinalIgnoreCase))
                        {
                            await BookingUtility.BookingSessionExpired(false, true);
                            return;
                        }

                        // The text is MessageAPI followed by the error list joined with commas.
                        // For example, message "Failed" with errors a and b gives "Failed a,b".
                        AppUserFreindlyMessage.StatusNotOkMessage($"{result?.MessageAPI} " +
                                       $@"{(result.ErrorList?.Count > 0 ? string.Join(",", result.ErrorList) : @"")}");
                    }
                }
                else
                {
                    // A null result or a null StatusAPI both lead to the generic null-value
                    // message.
                    AppUserFreindlyMessage.NullValueMessage();
                }


            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so callers awaiting PrepareViewModel never
                // see them, and the list and flags keep their previous values.
                Shared.Utility.ErrorLog(e, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        #endregion

        #region private methods

        private async Task CloseButtonClicked()
        {
            // IsModalPage must match how the page was shown, or the wrong kind of pop is
            // requested.
            if (IsModalPage)
            {
                await PageService.GetPageServiceInstance.OnPopModalAsync();
            }
            else
            {
                await PageService.GetPageServiceInstance.OnPopAsync();
            }
        }

        /// <summary>
        /// Toggles the tapped entry, matched by a case-insensitive title comparison, and collapses
        /// every other expanded entry. Take A expanded and B, C collapsed: tapping C collapses A,
        /// leaves B alone, and expands C. The loop stops early once it has both toggled a match and
        /// collapsed another entry.
        /// </summary>
        private void OnPrivacyPolicySelected(PrivacyPolicyView selectedPrivacyPolicy)
        {
            bool isUnExpanded = false;
            bool isExpanded = false;

            if (Device.RuntimePlatform == "iOS")
            {
                return;
            }
            // While the view model is busy, the tap is ignored, so overlapping taps cannot toggle
            // entries at the same time.
            if (IsBusy)
                return;
            using (new BaseViewModel.Busy(this))
            {
                if (selectedPrivacyPolicy != null && privacyPolicies?.Count > 0)
                {
                    foreach (PrivacyPolicyView item in privacyPolicies)
                    {
                        if (String.Equals(selectedPrivacyPolicy.Title, item.Title, StringComparison.OrdinalIgnoreCase))
                        {
                            item.IsInformtionExpand = !item.IsInformtionExpand;
                            isExpanded = true;
                        }
                        else
                        {
                            if (item.IsInformtionExpand)
                            {
                                item.IsInformtionExpand = !item.IsInformtionExpand;
                                isUnExpanded = true;
                            }
                        }

                        if (isExpanded && isUnExpanded)
                        {
                            break;
                        }

                    }
                }
            }

        }

        #endregion
    }
}
