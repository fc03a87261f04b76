/*
 * View model behind the grouped ancillary page, whose constructor fills AncillaryResponse and
 * AncillaryGroups before the view is built. Each bindable property stores its value and then
 * raises SetPropertyChanged with its own name. Picking a group turns that group's SubCodes into
 * Ancillary objects from the response and pushes a CheckinAncillaryListPage holding them. Continue
 * pops the current page. Close asks the user to confirm, then either pops one page or returns to
 * the root, based on IsFromMyReservation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckIn
{
    public class CheckinGroupedAncillaryListViewModel : BaseViewModel
    {
        /// <summary>
        /// Writing this public field directly skips the change notification that AncillaryGroups
        /// raises.
        /// </summary>
        public List<AncillaryGroup> ancillaryGroups;
        private AncillaryOfferResponse ancillaryResponse;
        private FlightInfo flightInfo;
        /// <summary>
        /// Starts as true, so the trip summary begins collapsed until IsTripSummaryCollapsed is
        /// changed.
        /// </summary>
        private
        bool isTripSummaryCollapsed = true;
        /// <summary>
        /// Backing field for SelectedAncillaryGroup, which the item-selected handler reads.
        /// </summary>
        public AncillaryGroup selectedAncillary;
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
        public double FlightSummaryStackLayoutHeight { get; set; }
        public bool IsTripSummaryInitialized { get; set; }
        public bool IsFromMyReservation { get; set; }
        public bool IsTicketed { get; set; }
        public string PNR { get; set; }
        public InitializeSeatsMTOResponse InitializeSeatsMTOResponse { get; set; }
        public ICommand OnAncillaryListViewItemSelectedCommand { get; private set; }
        public ICommand ContinueButtonCommand { get; private set; }
        public ICommand OnCloseButtonClickedCommand { get; set; }
        public string ButtonText
        {
            get { return buttonText; }
            set
            {
                buttonText = value;
                SetPropertyChanged(nameof(ButtonText));
            }
        }

        public CheckinGroupedAncillaryListViewModel()
        {
            // The command's AncillaryGroup argument is ignored. The handler uses
            // SelectedAncillaryGroup instead, so the binding must set that property before this
            // command runs.
            OnAncillaryListViewItemSelectedCommand = new Command<AncillaryGroup>(async selectedAncillaryCommand =>
            {
                await OnAncillaryGroupListViewItemSelected();
            });

            ContinueButtonCommand = new Command(async () =>
            {
                await ContinueButtonClicked();
            });

            OnCloseButtonClickedCommand = new Command(()=>
            {
                CloseButton_Clicked();
            });
        }

        /// <summary>
        /// Only pops the current page. It saves nothing and does not change any of the view model's
        /// state.
        /// </summary>
        public async Task ContinueButtonClicked()
        {
            await PageService.GetPageServiceInstance.OnPopAsync();
        }

        /// <summary>
        /// Needs SelectedAncillaryGroup and AncillaryResponse.ancillaries to be non-null. The
        /// resulting list follows the order of the group's SubCodes. For example, a group with
        /// ["A","B","X"] and a response that has only A and B gives [A, B], because X is skipped.
        /// </summary>
        public async Task OnAncillaryGroupListViewItemSelected()
        {
            List<Ancillary> ancillaries = new List<Ancillary>();
            foreach(var id in SelectedAncillaryGroup.value)
            {
                // Takes the first ancillary with a matching SubCode. If the group repeats an id,
                // that ancillary is added once for each repeat.
                var ancillary = AncillaryResponse.ancillaries.Where(item => item.SubCode == id).FirstOrDefault();
                if(ancillary != null)
                {
                    ancillaries.Add(ancillary);
                }
            }

            var page = new CheckinAncillaryListPage(AncillaryResponse, ancillaries);
            await PageService.GetPageServiceInstance.OnPushAsync(page);
        }

        /// <summary>
        /// If the user picks No, nothing happens. If they pick Yes, the method pops one page when
        /// the flow started from My Reservation and otherwise unwinds to the root page.
        /// </summary>
        private async void CloseButton_Clicked()
        {
            bool clickedOkay = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.AreYouSureYouWantToCancelThisBooking, Resources.Yes, Resources.No);
            if (clickedOkay)
            {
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
}
