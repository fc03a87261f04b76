/*
 * Backs the check-in step that offers seat selection, extra services, or skipping straight to the
 * passenger list. SeatMapList and AncillaryOfferResponse are public settable properties; the
 * ancillary commands read AncillaryOfferResponse without a null check, so it has to be assigned
 * before they run. A selected ancillary group with id 1 routes to the seat map. Any other group is
 * turned into a filtered offer list for CheckinAncillaryListPage. The seat map request is built
 * from the shared CheckInInfo passenger lists and conversation cookies, and a successful response
 * is pushed to PassengerListForSeatSelection. Skip computes an eligibility flag for the selected
 * passengers and hands it to PassengerListPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.CheckIn;
using DallaVex.Shared;

using Newtonsoft.Json;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    public class SeatAndExtraServicesViewModel : BaseViewModel
    {
        public CheckInSeatMapResponse SeatMapList { get; set; }
        public AncillaryOfferResponse AncillaryOfferResponse { get; set; }
        /// <summary>
        /// Starts true, so the ancillary option is available until something sets it false.
        /// </summary>
        private bool isAncillaryAvailable = true;
        public List<AncillaryGroup> ancillaryGroups;
        public AncillaryGroup selectedAncillary;
        public bool IsAncillaryAvailable
        {
            get { return isAncillaryAvailable; }
            set
            {
                isAncillaryAvailable = value;
                SetPropertyChanged(nameof(IsAncillaryAvailable));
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

        public ICommand AncillaryClickedCommand { get; set; }

        public ICommand SeatMapClickedCommand { get; set; }

        public ICommand OnCloseButtonClickedCommand { get; set; }

        public ICommand SkipToCheckInCommand { get; set; }
        public ICommand OnAncillaryListViewItemSelectedCommand { get; private set; }

        public SeatAndExtraServicesViewModel()
        {
            AncillaryClickedCommand = new Command(async () => await Ancillary_Clicked());
            SeatMapClickedCommand = new Command(async () => await SeatMap_Clicked());
            OnCloseButtonClickedCommand = new Command(async () => await CloseButton_Clicked());
            SkipToCheckInCommand = new Command(async () => await SkipToCheckinClicked());
            // The command parameter is ignored and the handler reads SelectedAncillaryGroup, so
            // the bound selected item must be updated before the command fires.
            OnAncillaryListViewItemSelectedCommand = new Command<AncillaryGroup>(async selectedAncillaryCommand => await OnAncillaryGroupListViewItemSelected());
        }
        /// <summary>
        /// Id 1 is treated as the seat group. Any other group lists the offers whose SubCode
        /// appears in the group's value list.
        /// </summary>
        public async Task OnAncillaryGroupListViewItemSelected()
        {
            if (SelectedAncillaryGroup.id == 1)
            {
                await SeatMap_Clicked();
            }
            else
            {

                CheckinAncillaryListPage checkinAncillaryListPage;
                var ancillaries = new List<Ancillary>();
                // Results follow the group's value order, and codes with no matching offer are
                // skipped. Example: value ["A","B"] with offers for "A" only yields a one-item
                // list; a repeated code would add the same offer twice.
                foreach (var id in SelectedAncillaryGroup.value)
                {
                    var ancillary = AncillaryOfferResponse.ancillaries.Where(item => item.SubCode == id).FirstOrDefault();
                    if (ancillary != null)
                    {
                        ancillaries.Add(ancillary);
                    }
                }
                checkinAncillaryListPage = new CheckinAncillaryListPage(AncillaryOfferResponse, ancillaries);
                await PageService.GetPageServiceInstance.OnPushAsync(checkinAncillaryListPage);
            }
        }
        /// <summary>
        /// The flag starts true and becomes false as soon as any passenger selected for check-in
        /// has an eligibility reason whose Category matches a member of EligibilityReasonCode.
        /// Passengers not selected are ignored. If the shared passenger list is null, nothing is
        /// pushed.
        /// </summary>
        async Task SkipToCheckinClicked()
        {
            try
            {
                using (new HUD())
                {
                    if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PassengerInformationList != null)
                    {
                        bool is2BeContinue = true;
                       
                        foreach (var paxChecked in CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList)
                        {
                            if (paxChecked != null)
                            {
                                if (paxChecked.IsPassengerSelectedForCheckin == true)
                                {
                                    if (paxChecked.eligibilities != null)
                                    {
                                        foreach (var eligibility in paxChecked.eligibilities)
                                        {
                                            if (eligibility?.Reason != null)
                                            {
                                                foreach (var reason in eligibility.Reason)
                                                {
                                                    if (reason != null)
                                                    {
                                                        // Each defined reason overwrites the flag, and the
                                                        // break right after means the first defined category
                                                        // decides.
                                                        is2BeContinue = !Enum.IsDefined(typeof(EligibilityReasonCode), reason.Category);
                                                        if(is2BeContinue == false)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            // This break and the one below carry the first match
                                            // out of the eligibility and passenger loops too, so
                                            // the flag can't be reset to true by a later reason.
                                            if (is2BeContinue == false)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    if(is2BeContinue==false)
                                    {
                                        break;
                                    }
                                    
                                }
                            }  
                        }

                        
                        // The page receives true only when no selected passenger had a defined
                        // reason category.
                        var passengerListPage = new PassengerListPage(is2BeContinue);
                        passengerListPage.BarBackgroundColor = Color.White;
                        await PageService.GetPageServiceInstance.OnPushAsync(passengerListPage);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the HUD is dismissed by the using block.
                ex.ErrorLog(GetType().FullName);
            }
        }

        async Task CloseButton_Clicked()
        {
            // Busy marks this view model busy for the whole prompt and navigation, and clears it
            // on dispose.
            using (new Busy(this))
            {
                if (!await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSureYouWantToCancelThisCheckIn, null, Resources.Yes, Resources.No))
                {
                    return;
                }
                await PageService.GetPageServiceInstance?.OnPopToRoot();
            }
        }

        /// <summary>
        /// Segment IDs come only from the first passenger's itinerary. Passengers are taken from
        /// PassengerInfoList, matched by ID against PassengerInformationList to read the check-in
        /// selection, and infants are excluded. A non-OK response is reported as joined error
        /// codes, then the API message, then a generic message, in that order of preference.
        /// </summary>
        public async Task SeatMap_Clicked()
        {
            // A new service client is created on every tap.
            ISeatMapService seatMapService = new SeatMapService(new ApiSeatMapService(Keys.MicroServiceUrl));
            try
            {
                using (new HUD())
                {

                    CheckInSeatMapRequest checkInSeatMapRequest = new CheckInSeatMapRequest();
                    checkInSeatMapRequest.segmentIds = new List<string>();
                    checkInSeatMapRequest.passengers = new List<PassengerSeatMap>();
                    checkInSeatMapRequest.returnSession = true;
                    checkInSeatMapRequest.checkInSabreDataRequest = new CookieSabreDataRequest
                    {
                        SabreCookies = SabreCookieGlobalVariables.CheckInConversationCookies
                    };
                    var selectSegmentId =
                        CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PassengerInformationList.FirstOrDefault()?.itinerary;
                    if (selectSegmentId?.ItineraryPart != null)
                    {
                        foreach (var itineraryPart in selectSegmentId.ItineraryPart)
                        {
                            foreach (var segment in itineraryPart.Segment)
                            {
                                checkInSeatMapRequest.segmentIds.Add(segment.Id);
                            }
                        }
                    }
                    
                    foreach (var pax in CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PassengerInfoList)
                    {
                        var isPaxSelected = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.Where(p => p.passengerID == pax.PassengerID).FirstOrDefault()?.IsPassengerSelectedForCheckin == true;
                        // Infants are recognised by a case-insensitive "Infant" type and get no
                        // seat of their own in the request.
                        if (!string.Equals(pax.PassengerType, "Infant", StringComparison.OrdinalIgnoreCase) && isPaxSelected)
                        {
                            checkInSeatMapRequest.passengers.Add(new PassengerSeatMap()
                            {
                                id = pax?.PassengerID
                            });
                        }
                    }

                    // Fallback when no IDs matched between the two lists: every selected passenger
                    // from PassengerInformationList is added, with no infant filter.
                    if (checkInSeatMapRequest.passengers.Count == 0)
                    {
                        if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PassengerInformationList.Count > 0)
                        {
                            foreach (var pax in CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PassengerInformationList)
                            {
                                if (pax.IsPassengerSelectedForCheckin)
                                {
                                    checkInSeatMapRequest.passengers.Add(new PassengerSeatMap()
                                    {
                                        id = pax?.passengerID
                                    });
                                }
                            }
                        }
                    }

                    SeatMapList = await seatMapService.GetSeatInfoAsync(Fusillade.Priority.UserInitiated, checkInSeatMapRequest, "Bearer OAUTH-TOKEN");
                    var requestJson = JsonConvert.SerializeObject(checkInSeatMapRequest);
                    var response = JsonConvert.SerializeObject(SeatMapList);

                    if (SeatMapList != null)
                    {
                        if (SeatMapList.StatusAPI != null)
                        {
                            // Unlike the booking call, this status comparison is case-sensitive.
                            if (SeatMapList.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.Ok))
                            {
                                var seatMapPage = new PassengerListForSeatSelection(SeatMapList);
                                seatMapPage.BarBackgroundColor = Color.White;
                                await PageService.GetPageServiceInstance.OnPushAsync(seatMapPage);
                            }
                            else
                            {
                                if (SeatMapList.ErrorList != null && SeatMapList.ErrorList.Count>0)
                                {
                                    // All error entries are joined with commas into a single
                                    // message.
                                    AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",", SeatMapList.ErrorList)); 
                                }
                                else if (SeatMapList.MessageAPI != null)
                                {
                                    SeatMapList.MessageAPI.ToToast(ToastNotificationType.Error);
                                }
                                else
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(null);
                                }
                            }
                        }
                        else
                        {
                            // A response with no status is reported the same way as no response at
                            // all.
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                    checkInSeatMapRequest = null;
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog(this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// If the offer response carries ancillary groups, the grouped page is shown; otherwise the
        /// flat list page gets every offered ancillary.
        /// </summary>
        async Task Ancillary_Clicked()
        {
            if(AncillaryOfferResponse.ancillaryGroups != null && AncillaryOfferResponse.ancillaryGroups.Count>0)
            {
                var groupedAncillaryPage = new CheckinGroupedAncillaryListPage(AncillaryOfferResponse);
                await PageService.GetPageServiceInstance.OnPushAsync(groupedAncillaryPage);
            }
            else
            {
                var ancillaryPage = new CheckinAncillaryListPage(AncillaryOfferResponse, AncillaryOfferResponse.ancillaries);
                await PageService.GetPageServiceInstance.OnPushAsync(ancillaryPage);
            }
        }
    }
}
