/*
 * Shows the summary of one flight leg of the booking held in BookingGlobalVariables. The
 * constructor passes its arguments to the view model, picks a title from the trip type and leg
 * index, and then has the view model prepare the flight detail. Rows in the list are deselected as
 * soon as they are picked, so the list does not hold a selection. Closing asks for confirmation
 * before popping to the root page, while the preview button pops back through PageService.
 */
using System;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class OutboundAndReturnDetailPage : OutboundAndReturnDetailPageXaml
    {
        /// <summary>
        /// For a Return trip, index 0 gets the outbound title and index 1 the inbound title.
        /// </summary>
        public OutboundAndReturnDetailPage(int SelectedFlightIndex, bool isFromPassengerInfoPage = false)
        {
            InitializeComponent();

            ViewModel.IsFromPassengerInfoPage = isFromPassengerInfoPage;
            // Both values are set before PrepareOutboundAndReturnFlightDetail is called below.
            ViewModel.SelectedFlightSummeryIndex = SelectedFlightIndex;


            // A OneWay trip always gets the outbound title, whatever the index.
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.OneWay)
            {
                Title = DallaVex.Shared.Resources.OutBoundTripSummery;
            }
            else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.Return
                      && SelectedFlightIndex == 0)
            {
                Title = DallaVex.Shared.Resources.OutBoundTripSummery;
            }
            else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.Return
                      && SelectedFlightIndex == 1)
            {
                Title = DallaVex.Shared.Resources.InBoundTripSummery;
            }
            else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null
                     && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList != null
                     && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Count > 0
                     && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList?.FirstOrDefault()?.itineraryParts?.Count > 0)
            {
                // Reached only when no earlier branch matched. The title is the first segment's
                // origin and the last segment's destination, joined by a colon. For example,
                // segments A→B and B→C at that index give "A:C".
                Title = $"{BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList?.FirstOrDefault()?.itineraryParts[SelectedFlightIndex]?.segments[0]?.origin}:{BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList?.FirstOrDefault().itineraryParts[SelectedFlightIndex].segments?.LastOrDefault()?.destination}";
            }

            ViewModel.PrepareOutboundAndReturnFlightDetail();

            // Setting SelectedItem to null raises ItemSelected again with a null item, which the
            // null check ignores.
            selectedflightListListView.ItemSelected += (sender, args) =>
            {
                if (args.SelectedItem != null)
                {
                    if (args.SelectedItem is SelectedFlightDetailViewModel flight)
                    {
                        ((ListView)sender).SelectedItem = null;
                        return;
                    }
                }
            };
        }

        private void ExpandOrCollapseButton_Clicked(object sender, EventArgs e)
        {
            // The group bound to the tapped button is passed on as the command's argument.
            var selectedFlightGroup = ((Button)sender).CommandParameter;

            ViewModel.CollapseAndExpandSelectedCommand.Execute(selectedFlightGroup);
        }

        private async void CloseButton_Clicked(object sender, EventArgs args)
        {
            // DisplayAlert returns true only for Yes, so No leaves the booking open.
            if (!await DisplayAlert(DallaVex.Shared.Resources.AreYouSureYouWantToCancelThisBooking, null, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No))
            {
                return;
            }

            // Drops every page above the root, which ends the booking flow.
            await Navigation.PopToRootAsync();
        }

        public async void PreviewPassengerInfoButton_Clicked(object source, EventArgs args)
        {
            await PageService.GetPageServiceInstance.OnPopAsync();
        }
    }

    public class OutboundAndReturnDetailPageXaml : BaseContentPage<OutboundAndReturnDetailViewModel>
    {
    }
}
