/*
 * Builds one row per passenger from the shared check-in state and writes the user's choices back
 * into that state. Row taps toggle IsPassengerSelectedForCheckin on the shared passenger and
 * redraw the checkbox. The frequent flyer button opens AddRewardsNumberPage, and its callback
 * stores the program and number on the row and in the passenger's document update request.
 * Continue goes on only when some shared passenger is selected. Rows and shared passengers are
 * linked only by passenger id.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// The passengers of the booking just looked up (held in the shared check-in state): the
    /// traveller picks who to check in and may add a frequent flyer number; continuing opens the
    /// hazardous materials notice.
    /// </summary>
    public partial class CheckInPassengerListPage : MainBaseContentPage
    {
        readonly PNRlookupResponse pnrLookupResponse;
        readonly string lastName;

        public ObservableCollection<PassengerViewModel> Passengers { get; } = new ObservableCollection<PassengerViewModel>();

        public CheckInPassengerListPage(PNRlookupResponse pNRLookupRS, string lastName = null)
        {
            InitializeComponent();
            pnrLookupResponse = pNRLookupRS;
            this.lastName = lastName;
            lblPnr.Text = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PNR;
            PreparePassengerList();
            PassengerListView.ItemsSource = Passengers;
        }

        /// <summary>
        /// One row per passenger of the shared check-in state; passengers already checked in on
        /// every segment cannot be picked again.
        /// </summary>
        void PreparePassengerList()
        {
            try
            {
                var checkInInfo = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo;
                if (checkInInfo?.PassengerInformationList == null)
                    return;
                // Counts only non-null passengers, so indexes stay consecutive: entries A, null, B
                // get indexes 0 and 1.
                int index = 0;
                foreach (var pax in checkInInfo.PassengerInformationList)
                {
                    if (pax == null)
                        continue;
                    // Names come from PassengerInfoList, matched by id; with no match the row
                    // shows the raw passenger id.
                    var info = checkInInfo.PassengerInfoList?.FirstOrDefault(p => p.PassengerID == pax.passengerID);
                    // FullName is LAST/FIRST in upper case, so Smith and Anna give SMITH/ANNA. An
                    // empty LoyaltyAccount is used when the passenger has none. Infants (matched
                    // ignoring case) and passengers checked in on every segment get no frequent
                    // flyer button.
                    var row = new PassengerViewModel
                    {
                        PassengerId = pax.passengerID,
                        PassengerIndex = index++,
                        FullName = info != null ? string.Format("{0}/{1}", info.LastName?.ToUpper(), info.FirstName?.ToUpper()) : pax.passengerID,
                        IsCheckedIn = pax.IsPassengerCheckedInForAllSegments,
                        FrequentFlyer = pax.FrequentFlyer?.FirstOrDefault() ?? new LoyaltyAccount(),
                        CanAddFrequentFlyerNumber = !pax.IsPassengerCheckedInForAllSegments && !string.Equals(pax.PassengerType, "Infant", StringComparison.OrdinalIgnoreCase)
                    };
                    // The checkbox starts from the flag already on the shared passenger, so a new
                    // page shows selections made earlier.
                    SetSelected(row, pax.IsPassengerSelectedForCheckin);
                    Passengers.Add(row);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        static void SetSelected(PassengerViewModel row, bool selected)
        {
            // A selected row shows a green checked-square icon, an unselected one a black outlined
            // square.
            row.CheckBoxText = selected ? FontAwesome.CheckSquare : FontAwesome.FASquareO;
            row.CheckBoxColor = selected ? Color.FromHex("#2E7D32") : Color.Black;
        }

        static PassengerInformation FindPassenger(string passengerId)
        {
            // Returns the first passenger with that id, or null when the state, its list or a
            // match is missing.
            return CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PassengerInformationList?.FirstOrDefault(p => p?.passengerID == passengerId);
        }

        void PassengerListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            PassengerListView.SelectedItem = null;
            // Checked-in rows cannot be toggled, so they can never be selected from this page.
            if (!(e.Item is PassengerViewModel row) || row.IsCheckedIn)
                return;
            var pax = FindPassenger(row.PassengerId);
            if (pax == null)
                return;
            // The flag is flipped on the shared passenger first and the row is redrawn from it, so
            // the two cannot disagree.
            pax.IsPassengerSelectedForCheckin = !pax.IsPassengerSelectedForCheckin;
            SetSelected(row, pax.IsPassengerSelectedForCheckin);
        }

        /// <summary>
        /// The number entered is kept on the passenger's frequent-flyer request; the check-in drops it
        /// before Update/DocumentV2 (DocumentUpdate.cs CheckinWithoutDocUpdate, PassengerListViewModel,
        /// EditPassengerDetailsViewModel), so it is not sent.
        /// </summary>
        async void FrequentFlyerButton_Clicked(object sender, EventArgs e)
        {
            // The button carries its row as CommandParameter; any other sender is ignored.
            if (!((sender as Button)?.CommandParameter is PassengerViewModel row))
                return;
            try
            {
                await PageService.GetPageServiceInstance.OnPushAsync(new AddRewardsNumberPage(row.FrequentFlyer, row.FullName, row.PassengerId, (rewards) =>
                {
                    // Prefers the code of the program picked from the list; without a pick, the
                    // program text is used as the airline.
                    var airline = rewards.SelectedFrequentFlyerProgram?.Value ?? rewards.FrequentFlyerProgram;
                    row.FrequentFlyer = new LoyaltyAccount { MemberAirline = airline, MemberId = rewards.FrequentFlyerNumber };
                    var pax = FindPassenger(rewards.PassengerId);
                    // A passenger without a document update request keeps the number on the row
                    // only.
                    if (pax?.documentUpdateRQ != null)
                    {
                        // The request is created on first use with this passenger's id; later
                        // submits overwrite its airline and number.
                        if (pax.documentUpdateRQ.documentsFrequentflyerRequest == null)
                            pax.documentUpdateRQ.documentsFrequentflyerRequest = new DocumentsFrequentFlyerRQ { passengerId = pax.passengerID };
                        pax.documentUpdateRQ.documentsFrequentflyerRequest.airline = airline;
                        pax.documentUpdateRQ.documentsFrequentflyerRequest.number = rewards.FrequentFlyerNumber;
                    }
                }) { BarBackgroundColor = Color.White });
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        async void ContinueButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                var passengers = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PassengerInformationList;
                // At least one non-null shared passenger must carry the selection flag.
                if (passengers == null || !passengers.Any(p => p != null && p.IsPassengerSelectedForCheckin))
                {
                    Shared.Resources.PleaseSelectAtleastOnePassenger.ToToast(ToastNotificationType.Error);
                    return;
                }
                await PageService.GetPageServiceInstance.OnPushAsync(new HazardousMaterialsNotifyPage() { BarBackgroundColor = Color.White });
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }
}
