/*
 * Drives the check-in screen where passengers confirm they carry no hazardous materials before
 * going on. The constructor wires four commands to private handlers, fills a fixed list of
 * material names, sets the language-dependent electronics notice, and starts with the box unticked
 * and PaxHasHazardousMaterials true. CheckBox_Clicked flips that flag, and both forward handlers
 * show a toast instead of navigating while it is true. The skip path scans the shared
 * CheckInGlobalVariables passenger list for known eligibility reasons, then opens the passenger
 * list. The seat path builds an ancillary offer request from the same shared state, calls the
 * service and opens the seat and extras page.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using System.Windows.Input;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Fusillade;
using Xamarin.Forms;

namespace  DallaVex.CheckInUpgrade
{
    public class HazardousMaterialsNotifyViewModel : BaseViewModel
    {
        ISeatMapService seatMapService;
        string checkBoxText;
        Color checkBoxColor;
        bool paxHasHazardousMaterials;
        bool _iSLanguageEN_Or_ZH;
        bool isSeatBlockEnabled;
        /// <summary>
        /// Raises change notification on every set, even when the value is unchanged, and is handed
        /// on to SeatAndExtraServicesPage when the seat path navigates.
        /// </summary>
        public bool IsSeatBlockEnabled
        {
            get => isSeatBlockEnabled;
            set
            {
                isSeatBlockEnabled = value;
                SetPropertyChanged(nameof(IsSeatBlockEnabled));
            }
        }
        public CheckInSeatMapResponse SeatMapList { get; set; }
        public Color CheckBoxColor { get => checkBoxColor; set => SetPropertyChanged(ref checkBoxColor, value, nameof(CheckBoxColor)); }
        public string CheckBoxText { get => checkBoxText; set => SetPropertyChanged(ref checkBoxText, value, nameof(CheckBoxText)); }
        public bool PaxHasHazardousMaterials { get => paxHasHazardousMaterials; set => SetPropertyChanged(ref paxHasHazardousMaterials, value, nameof(PaxHasHazardousMaterials)); }

        /// <summary>
        /// Set to true in the constructor only when the app language is RU or ZH, the same case in
        /// which the banned-electronics title and text are filled.
        /// </summary>
        public bool ISLanguageEN_Or_ZH
        {
            get => _iSLanguageEN_Or_ZH;
            set => SetPropertyChanged(ref _iSLanguageEN_Or_ZH, value, nameof(ISLanguageEN_Or_ZH));
        }

        public ICommand SubmitButtonClickedCommand { get; private set; }
        public ICommand SkipSeatButtonClickedCommand { get; private set; }
        public ICommand CloseButtonClickedCommand { get; private set; }
        public ICommand CheckBoxClickedCommand { get; private set; }
        /// <summary>
        /// Navigates to the passenger list without calling the offer service. It passes whether no
        /// selected passenger has any eligibility reason whose category is defined in
        /// EligibilityReasonCode. Unlike the other handlers it has no early return on IsBusy.
        /// </summary>
        async void SkipSeatButton_Clicked()
        {
            try
            {
                using (new Busy(this))
                {
                    if (!PaxHasHazardousMaterials)
                    {
                        if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PassengerInformationList != null)
                        {
                            // Stays true unless a defined reason is found. It then becomes false
                            // and the three loops break, so it cannot turn back to true.
                            var isAllCheckInlegsNull = true;
                            foreach (var passenger in CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList)
                            {
                                if (passenger != null && passenger.IsPassengerSelectedForCheckin)
                                {
                                    if (passenger.eligibilities != null)
                                    {
                                        foreach (var eligibility in passenger.eligibilities)
                                        {
                                            if (eligibility?.Reason != null)
                                            {
                                                foreach (var reason in eligibility.Reason)
                                                {
                                                    if (reason != null)
                                                    {
                                                        // Example: a selected passenger with reason
                                                        // categories [undefined, defined] sets this to true,
                                                        // then to false, and the breaks below leave false
                                                        // for PassengerListPage. If no passenger is
                                                        // selected, it stays true.
                                                        isAllCheckInlegsNull = !Enum.IsDefined(typeof(EligibilityReasonCode), reason.Category);
                                                        if (!isAllCheckInlegsNull)
                                                            break;
                                                    }
                                                }
                                            }
                                            if (!isAllCheckInlegsNull)
                                                break;
                                        }
                                    }
                                    if (!isAllCheckInlegsNull)
                                        break;
                                }
                            }

                            // Navigation
                            var passengerListPage = new PassengerListPage(isAllCheckInlegsNull);
                            passengerListPage.BarBackgroundColor = Color.White;
                            // Navigation happens only when the shared passenger list exists;
                            // otherwise the handler ends without feedback.
                            await PageService.GetPageServiceInstance.OnPushAsync(passengerListPage);
                        }
                    }
                    else
                        Resources.YouShouldNotCarryHazardousMaterials.ToToast(ToastNotificationType.Alert);
                }
            }
            catch (Exception e)
            {
                e.ErrorLog(GetType().FullName);
            }
        }

        /// <summary>
        /// Requests ancillary offers for the current check-in and opens the seat and extras page
        /// with the response. The IsBusy guard stops a second tap from starting another request
        /// while one is running.
        /// </summary>
        async void ContinutToSeatSelectionButton_Clicked()
        {
            try
            {
                if (IsBusy) return;
                using (new Busy(this))
                {
                    if (!PaxHasHazardousMaterials)
                    {
                        // HUD is held for the whole request and push, so it is disposed after
                        // navigation or when an exception leaves the block.
                        using (new HUD())
                        {
                            IAncillaryCheckinService ancillaryCheckinDetailsService =
                                new AncillaryCheckinService(new ApiAncillaryCheckinService(Keys.MicroServiceUrl));

                            //payload
                            var ancillaryOfferRequest = new AncillaryOfferRequest()
                            {
                                ReturnSession = true
                            };
                            // Filled below from the itinerary. If the first passenger has no
                            // itinerary parts, the request is sent with empty segment and
                            // passenger lists.
                            ancillaryOfferRequest.SegmentIds = new List<string>();
                            // Carries the Sabre conversation cookies held in
                            // SabreCookieGlobalVariables, so the offer call continues the same
                            // check-in session.
                            ancillaryOfferRequest.CheckInSabreDataRequest = new CookieSabreDataRequest()
                            {
                                SabreCookies = SabreCookieGlobalVariables.CheckInConversationCookies
                            };

                            // Segment ids come only from the first passenger's itinerary, while
                            // the loop below adds an id for every passenger in the list, selected
                            // for check-in or not.
                            var passengerInformation = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PassengerInformationList?
                                .FirstOrDefault();

                            if (passengerInformation?.itinerary?.ItineraryPart != null)
                            {
                                foreach (var itineraryPart in passengerInformation.itinerary.ItineraryPart)
                                {
                                    foreach (var segment in itineraryPart.Segment)
                                    {
                                        ancillaryOfferRequest.SegmentIds.Add(segment.Id);
                                    }
                                }

                                foreach (var passengerInfo in CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PassengerInformationList)
                                {
                                    ancillaryOfferRequest.Passengers.Add(new Passenger()
                                    {
                                        Id = passengerInfo.passengerID
                                    });
                                }
                            }

                            var ancillaryCheckinServiceResponse = new AncillaryOfferResponse();
                            // Any failure here or in the push lands in the catch below, which
                            // shows an alert instead of logging.
                            ancillaryCheckinServiceResponse = await ancillaryCheckinDetailsService.GetAncillaryOffer(Priority.UserInitiated, ancillaryOfferRequest, "Bearer OAUTH-TOKEN");

                            JsonConvert.SerializeObject(ancillaryOfferRequest);
                            JsonConvert.SerializeObject(ancillaryCheckinServiceResponse);

                            await PageService.GetPageServiceInstance.OnPushAsync(
                                new SeatAndExtraServicesPage(ancillaryCheckinServiceResponse, IsSeatBlockEnabled));

                        }
                    }
                    else
                        Resources.YouShouldNotCarryHazardousMaterials.ToToast(ToastNotificationType.Alert);
                }
            }
            catch(Exception ex)
            {
                // Shows the OutOfService text followed by the exception text on a new line. The
                // alert task is discarded, not awaited.
                _ = PageService.GetPageServiceInstance.OnDisplayAlertAsync(
                    AppResource.GetString("OutOfService")+Environment.NewLine+ex,"",
                    AppResource.GetString("Ok"));
            }

        }

        /// <summary>
        /// Toggles the confirmation box. The CheckSquare glyph means the passenger has confirmed
        /// carrying no hazardous materials (flag false). The empty square means not confirmed (flag
        /// true). Any other text, such as null, counts as unticked, so a click ticks it.
        /// </summary>
        void CheckBox_Clicked()
        {
            if (IsBusy) return;
            using (new Busy(this))
            {
                if (CheckBoxText == FontAwesome.CheckSquare)
                {
                    CheckBoxText = FontAwesome.FASquareO;
                    CheckBoxColor = Color.Black;
                    PaxHasHazardousMaterials = true;
                }
                else
                {
                    CheckBoxText = FontAwesome.CheckSquare;
                    // Reads the tick colour from the application resource dictionary under the key
                    // etColor, so that key must exist when the box is ticked.
                    CheckBoxColor = (Color)Application.Current.Resources["etColor"];
                    PaxHasHazardousMaterials = false;
                }
            }
        }

        /// <summary>
        /// Asks the user to confirm cancelling check-in. Only on Yes does it pop the navigation
        /// stack back to the root page.
        /// </summary>
        async void CloseButton_Clicked()
        {
            if (IsBusy) return;
            using (new Busy(this))
            {
                var result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSureYouWantToCancelThisCheckIn, null, Resources.Yes, Resources.No);
                if (!result) return;
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
        }
        public List<HazardousMaterial> HazardousMaterialList { get; set; }
        public string BannedElectronicTitle { get; set; } = "";
        public string BannedElectronicText { get; set; } = "";
        /// <summary>
        /// Any exception while building the service or commands is logged and swallowed, so the
        /// view model can be left partly set up.
        /// </summary>
        public HazardousMaterialsNotifyViewModel()
        {
            try
            {
                IApiSeatMapService apiSeatMapService = new ApiSeatMapService(Keys.MicroServiceUrl);
                this.seatMapService = new SeatMapService(apiSeatMapService);
                // Each command wraps an async void handler, so the command returns at once and
                // exceptions are handled inside each handler.
                this.SubmitButtonClickedCommand = new Command(() => ContinutToSeatSelectionButton_Clicked());
                this.CloseButtonClickedCommand = new Command(() => CloseButton_Clicked());
                this.CheckBoxClickedCommand = new Command(() => CheckBox_Clicked());
                this.SkipSeatButtonClickedCommand = new Command(() => SkipSeatButton_Clicked());
                HazardousMaterialList = new List<HazardousMaterial>
                {
                    new HazardousMaterial{HazardousMaterialName = Resources.FlammableLiquidsOrSolids},
                    new HazardousMaterial{HazardousMaterialName = Resources.Fireworks },
                    new HazardousMaterial {HazardousMaterialName = Resources.CompressedGases},
                    new HazardousMaterial {HazardousMaterialName = Resources.HouseholdCleaners  },
                    new HazardousMaterial {HazardousMaterialName = Resources.RadioactiveMaterials }
                };

                // Compares the stored language string with the enum member names. On any other
                // language the banned-electronics strings keep their empty initial values.
                if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.RU) || Settings.Current.Language == Enum.GetName(typeof(Language), Language.ZH))
                {
                    BannedElectronicTitle = Resources.BannedOrRecalledElectronicDevisesForAirTransport;
                    BannedElectronicText = Resources.BannedOrRecalledElectronicDevisesForAirTransportLong;
                    ISLanguageEN_Or_ZH = true;

                }
                else
                {
                    ISLanguageEN_Or_ZH = false;
                }

                // Starts unticked with the flag true, so the passenger must tick the box before
                // either forward button will navigate.
                CheckBoxText = FontAwesome.FASquareO;
                CheckBoxColor = Color.Black;
                PaxHasHazardousMaterials = true;

            }
            catch (Exception e)
            {
                e.ErrorLog(GetType().FullName);
            }
        }
    }

    /// <summary>
    /// Holds one display name for the fixed hazardous-material list built in the view model
    /// constructor.
    /// </summary>
    public class HazardousMaterial
    {
        public string HazardousMaterialName { get; set; }
    }
}
