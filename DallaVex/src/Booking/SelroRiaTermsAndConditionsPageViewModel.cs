/*
 * Loads the SelroRia terms and conditions from the term-and-condition service and exposes them as
 * a bindable list of expandable sections for a modal page. PrepareViewModel must be awaited before
 * TermsAndConditions holds anything. It sends a user-initiated request with the check-in OAuth
 * token, then either fills the list, shows an error message or runs the session-expired flow. On
 * platforms other than iOS, selecting a section works as an accordion; on iOS every section starts
 * expanded and selection does nothing. The close command pops the modal page.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Fusillade;
using Xamarin.Forms;

using DallaVex.Booking.Helpers;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class SelroRiaTermsAndConditionsPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Starts true, so the found state holds before any load completes.
        /// </summary>
        private bool isTermAndConditionFound = true;
        private ITermAndConditionServices termAndConditionService;
        private ObservableCollection<TermsAndConditionView> termsAndConditions;

        public ICommand OnTermAndConditionsSelectedCommand { private set; get; }
        public ICommand OnCloseButtonClicked { private set; get; }

        /// <summary>
        /// Passes null to the other constructor, which then builds the default API-backed service.
        /// </summary>
        public SelroRiaTermsAndConditionsPageViewModel() : this(null)
        {

        }

        public SelroRiaTermsAndConditionsPageViewModel(ITermAndConditionServices _termAndConditionService)
        {

            // A supplied service is used as is; null falls back to a TermAndConditionService over
            // ApiTermAndConditionService.
            termAndConditionService = _termAndConditionService ?? new TermAndConditionService(new ApiTermAndConditionService());
            OnCloseButtonClicked = new Command(async () => await this.CloseButtonClicked());
            // The command parameter is the tapped section's view model, passed straight to the
            // accordion handler.
            OnTermAndConditionsSelectedCommand = new Command<TermsAndConditionView>(TermsAndCondition => this.OnTermAndConditionsSelected(TermsAndCondition));


        }

        private async Task CloseButtonClicked()
        {
            await PageService.GetPageServiceInstance.OnPopModalAsync();
        }

        internal async Task PrepareViewModel()
        {


            // Awaits the terms fetch at user-initiated priority with the check-in OAuth token; the
            // branches below handle a missing response, a missing status, a non-OK status and
            // success.
            DrareviaMileTermsAndConditionResponse selroRiaTermsAndConditionRes = await termAndConditionService.GetSelroRiaTermsAndConditionAsync(Priority.UserInitiated, CheckinGlobalVariables.OAuthToken);
            if (selroRiaTermsAndConditionRes != null)
            {
                if (selroRiaTermsAndConditionRes.StatusAPI != null)
                {
                    // Status is compared case-insensitively with the name of OperationStatus.OK,
                    // so "ok" and "OK" both count as success.
                    if (!string.Equals(selroRiaTermsAndConditionRes.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                    {
                        // A "Session Expired" message, in any letter case, goes to the booking
                        // session-expired handling instead of an error message.
                        if (selroRiaTermsAndConditionRes.MessageAPI != null && selroRiaTermsAndConditionRes.MessageAPI.Equals("Session Expired", StringComparison.OrdinalIgnoreCase))
                        {
                            await BookingUtility.BookingSessionExpired(false, true);
                        }
                        else
                        {
                            // The message is the API message followed by the error list joined
                            // with commas; message "Invalid" with errors E1 and E2 gives "Invalid
                            // E1,E2". An empty or null list adds nothing after the space.
                            AppUserFreindlyMessage.StatusNotOkMessage($"{selroRiaTermsAndConditionRes?.MessageAPI} {(selroRiaTermsAndConditionRes.ErrorList?.Count > 0 ? (String.Join(",", selroRiaTermsAndConditionRes.ErrorList)) : "")}");
                        }
                    }
                    else
                    {
                        // On success with a null or empty list, the existing collection is left as
                        // it was.
                        if (selroRiaTermsAndConditionRes.DrareviaMileTermsAndConditionList?.Count > 0)
                        {
                            // A new collection replaces the old one, so the setter raises one
                            // change notification for the whole list.
                            TermsAndConditions = new ObservableCollection<TermsAndConditionView>();
                            foreach (TermsAndCondition drareviaMileTermsAndCondition in selroRiaTermsAndConditionRes.DrareviaMileTermsAndConditionList)
                            {
                                // Null entries are skipped; title and description are trimmed, and
                                // on iOS each section starts expanded.
                                if(drareviaMileTermsAndCondition!=null)
                                TermsAndConditions.Add(new TermsAndConditionView
                                {
                                    Title = drareviaMileTermsAndCondition.Title?.Trim(),
                                    Discription = drareviaMileTermsAndCondition.Discription?.Trim(),
                                    IsHtmlContent = drareviaMileTermsAndCondition.IsHtmlContent,
                                    IsInformtionExpand = Device.RuntimePlatform == "iOS",
                                    IsDeviceiOS = Device.RuntimePlatform == "iOS",
                                });
                            }

                            if (TermsAndConditions?.Count > 0)
                            {
                                IsTermAndConditionFound = true;
                            }


                        }


                    }
                }
                else
                {
                    // Reached when a response arrives but carries no status.
                    AppUserFreindlyMessage.NullValueMessage();
                }
            }
            else
            {
                // A null response from the service is reported as a bad request.
                AppUserFreindlyMessage.BadRequestMessage();
            }

        }
        /// <summary>
        /// The section whose title matches the tapped one (ignoring case) flips its expanded state,
        /// and any other expanded section collapses. The loop stops once it has toggled a match and
        /// collapsed one other section. For example, with A expanded and B tapped, it collapses A,
        /// opens B and never visits C.
        /// </summary>
        private void OnTermAndConditionsSelected(TermsAndConditionView selectedTermsAndCondition)
        {
            bool isClastedItemFound = false;
            bool isExpandedItemFound = false;

            // On iOS sections stay open, so taps are ignored.
            if (Device.RuntimePlatform == "iOS")
            {
                return;
            }
            // Together with the Busy scope below, this stops a second tap from running while a
            // toggle is in progress.
            if (IsBusy)
            {
                return;
            }

            using (new BaseViewModel.Busy(this))
            {

                // Nothing to do for a null selection or an empty or unloaded list.
                if (selectedTermsAndCondition == null || !(TermsAndConditions?.Count > 0))
                {
                    return;
                }
                foreach (TermsAndConditionView termsAndCondition in TermsAndConditions)
                {
                    if (string.Equals(selectedTermsAndCondition.Title, termsAndCondition.Title, StringComparison.OrdinalIgnoreCase))
                    {
                        termsAndCondition.IsInformtionExpand = !termsAndCondition.IsInformtionExpand;
                        isClastedItemFound = true;
                    }
                    else
                    {
                        if (termsAndCondition.IsInformtionExpand)
                        {
                            termsAndCondition.IsInformtionExpand = !termsAndCondition.IsInformtionExpand;
                            isExpandedItemFound = true;
                        }

                    }
                    if (isClastedItemFound && isExpandedItemFound)
                    {
                        break;
                    }
                }
            }
        }




        //########  Properties

        public bool IsTermAndConditionFound
        {
            set
            {
                isTermAndConditionFound = value;
                SetPropertyChanged();
            }
            get
            {
                return isTermAndConditionFound;
            }
        }
        public ObservableCollection<TermsAndConditionView> TermsAndConditions
        {
            set
            {
                termsAndConditions = value;
                SetPropertyChanged();
            }
            get
            {
                return termsAndConditions;
            }
        }




    }
}
