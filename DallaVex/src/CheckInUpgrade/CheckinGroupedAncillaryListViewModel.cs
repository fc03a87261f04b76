/*
 * View model for a check-in screen that lists ancillary groups from an offer response. Bindable
 * properties hold the response, the groups, the chosen group and flight details, and each setter
 * raises a change notification. Choosing a group matches the group's ids against the response's
 * ancillaries and pushes a page with those items. Continue pops the current page. Close asks for
 * confirmation, then pops one page or goes back to the root. All navigation and alerts go through
 * the shared PageService instance.
 */
using System.Windows.Input;
using Xamarin.Forms;
using DallaVex.CheckIn;
using DallaVex.Shared;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace DallaVex.CheckInUpgrade
{
    public class CheckinGroupedAncillaryListViewModel : BaseViewModel
    {
        /// <summary>
        /// Public field behind AncillaryGroups; assigning it directly skips the change notification
        /// the property raises.
        /// </summary>
        public List<AncillaryGroup> ancillaryGroups;
        /// <summary>
        /// Public field behind SelectedAncillaryGroup; assigning it directly also bypasses
        /// notification.
        /// </summary>
        public AncillaryGroup selectedAncillary;
        /// <summary>
        /// Starts true, so the trip summary is shown collapsed until something sets the property.
        /// </summary>
        private bool isTripSummaryCollapsed = true;
        private AncillaryOfferResponse ancillaryResponse;
        private FlightInfo flightInfo;
        private string buttonText;

        public AncillaryOfferResponse AncillaryResponse
        {
            get { return ancillaryResponse; }
            set
            {
                ancillaryResponse = value;
                SetPropertyChanged(nameof(AncillaryResponse));
            }
        }

        public AncillaryGroup SelectedAncillaryGroup
        {
            get { return selectedAncillary; }
            set
            {
                selectedAncillary = value;
                SetPropertyChanged(nameof(SelectedAncillaryGroup));
            }
        }

        public List<AncillaryGroup> AncillaryGroups
        {
            get { return ancillaryGroups; }
            set
            {
                ancillaryGroups = value;
                SetPropertyChanged(nameof(AncillaryGroups));
            }
        }

        public FlightInfo FlightInfo
        {
            get { return flightInfo; }
            set
            {
                flightInfo = value;
                SetPropertyChanged(nameof(FlightInfo));
            }
        }

        public bool IsTripSummaryCollapsed
        {
            get { return isTripSummaryCollapsed; }
            set
            {
                isTripSummaryCollapsed = value;
                SetPropertyChanged(nameof(IsTripSummaryCollapsed));
            }
        }

        public string ButtonText
        {
            get { return buttonText; }
            set
            {
                buttonText = value;
                SetPropertyChanged(nameof(ButtonText));
            }
        }

        /// <summary>
        /// Plain auto-properties with no change notification, so bindings do not see later
        /// assignments to them.
        /// </summary>
        public double FlightSummaryStackLayoutHeight { get; set; }
        public bool IsTripSummaryInitialized { get; set; }

        public bool IsFromMyReservation { get; set; }

        public bool IsTicketed { get; set; }

        public string PNR { get; set; }

        public InitializeSeatsMTOResponse InitializeSeatsMTOResponse { get; set; }

        public ICommand OnAncillaryListViewItemSelectedCommand { get; private set; }
        public ICommand ContinueButtonCommand { get; private set; }

        public ICommand OnCloseButtonClickedCommand { get; set; }

        public CheckinGroupedAncillaryListViewModel()
        {
            // The handler does not use the group passed by the list; it reads
            // SelectedAncillaryGroup and AncillaryResponse, so both must be set before the command
            // runs.
            OnAncillaryListViewItemSelectedCommand = new Command<AncillaryGroup>(async selectedAncillaryCommand =>
            {
                await OnAncillaryGroupListViewItemSelected();
            });
            ContinueButtonCommand = new Command(async () => await ContinueButtonClicked());
            // CloseButton_Clicked is async void, so the command returns as soon as the alert is
            // shown.
            OnCloseButtonClickedCommand = new Command(() => CloseButton_Clicked());
        }

        public async Task ContinueButtonClicked()
        {
            await PageService.GetPageServiceInstance.OnPopAsync();
        }

        /// <summary>
        /// Builds the item list by walking the selected group's value ids in order and keeping each
        /// ancillary whose Id matches. Ids with no match are dropped, and a repeated id adds the
        /// same ancillary twice. Example: value [3, 7, 9] with ancillaries whose Ids are 7 and 3
        /// gives the items for 3, then 7.
        /// </summary>
        public async Task OnAncillaryGroupListViewItemSelected()
        {
            var selectedAncillaries = new List<Ancillary>();

            foreach (var id in SelectedAncillaryGroup.value)
            {
                // FirstOrDefault keeps only the first ancillary per id and returns null when none
                // match, which the check below filters out.
                var selectedItem = AncillaryResponse.ancillaries.Where(item => item.Id == id).FirstOrDefault();
                if (selectedItem != null)
                {
                    selectedAncillaries.Add(selectedItem);
                }
            }


            // The new page receives the whole response along with the matched subset.
            var ancillaryListPage = new CheckinAncillaryListPage(AncillaryResponse, selectedAncillaries);
            await PageService.GetPageServiceInstance.OnPushAsync(ancillaryListPage);
        }

        private async void CloseButton_Clicked()
        {

            // Leaves without navigating unless the user answers Yes.
            if (!await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure,
           Resources.AreYouSureYouWantToCancelThisBooking, Resources.Yes, Resources.No))
            {
                return;
            }

            // When opened from a reservation, only this page is removed. Otherwise the whole stack
            // is unwound to the root.
            if (IsFromMyReservation)
            {
                await PageService.GetPageServiceInstance.OnPopAsync();
            }
            else
            {
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
        }
    }
}
