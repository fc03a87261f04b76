/*
 * Lists a booking's passengers, each with a check box, so the user can choose whom to update. The
 * constructor stores the update type, the ticket-confirmation flag and the seat response on the
 * view model, then calls Initialize to build the passenger list from that response. Tapping a
 * row's grid toggles the matching passenger's selection and its check box icon.
 */
using DallaVex.Shared;
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class MyTripOptionPaxList : MyTripOptionPaxListXaml
    {
        /// <summary>
        /// Guards Initialize so the passenger list is built only once, and a later call keeps the
        /// existing list and its selections.
        /// </summary>
        public bool IsViewModelInitialized { get; set; }

        public MyTripOptionPaxList(InitializeSeatsMTOResponse initializeSeatsMTOResponse, string updateType = null, bool isFromTicketConfirmation = false)
        {
            InitializeComponent();

            ViewModel.UpdateType = updateType;
            ViewModel.IsFromTicketConfirmation = isFromTicketConfirmation;

            // Coming from ticket confirmation, the three update buttons are hidden and only
            // Continue is shown.
            if (ViewModel.IsFromTicketConfirmation)
            {
                btnAddFrequentFlyer.IsVisible = false;
                btnUpdateMealPreference.IsVisible = false;
                btnUpdatePassengerDetail.IsVisible = false;
                btnContinue.IsVisible = true;
            }
            // Must be set before Initialize, which reads the passengers from this response.
            ViewModel.InitializeSeatsMTOResponse = initializeSeatsMTOResponse;
            Initialize();
        }

        private async void OnTapped(object source, EventArgs args)
        {
            // The row's parameter comes from the first gesture recognizer on the tapped grid.
            var grid = source as Grid;
            var tapGesture = grid.GestureRecognizers.FirstOrDefault() as TapGestureRecognizer;
            var commandParam = tapGesture.CommandParameter as SelectedPNRPassenger;

            foreach (var pax in ViewModel.PassengerList)
            {
                // If the tapped row has IsUserSelectPax set, every passenger is deselected.
                // Otherwise only the passenger with the same PassengerIndex toggles, and its icon
                // switches between a checked and an empty square.
                if (!commandParam.IsUserSelectPax)
                {
                    if (commandParam.PassengerIndex == pax.PassengerIndex)
                    {
                        if (pax.IsUserSelectForUpdate)
                        {
                            commandParam.CheckBoxColor = (Color)Application.Current.Resources["lighterGreen"];
                            commandParam.CheckBoxText = FontAwesome.FASquareO;
                            pax.IsUserSelectForUpdate = false;
                        }
                        else
                        {
                            commandParam.CheckBoxColor = (Color)Application.Current.Resources["lighterGreen"];
                            commandParam.CheckBoxText = FontAwesome.CheckSquare;
                            pax.IsUserSelectForUpdate = true;
                        }
                    }
                }
                else
                {
                    pax.IsUserSelectForUpdate = false;
                }
            }
        }

        protected override void Initialize()
        {
            if (!IsViewModelInitialized)
            {
                IsViewModelInitialized = true;

                ViewModel.PassengerList = new ObservableCollection<SelectedPNRPassenger>();

                foreach (var paxResponse in ViewModel.InitializeSeatsMTOResponse.pnr.passengers)
                {
                    // Each passenger starts selected with a checked box. FullName reads
                    // lastName/firstName middleName, and IsPaxInfant is true only for type "INF".
                    ViewModel.PassengerList.Add(new SelectedPNRPassenger
                    {
                        FullName = string.Format("{0}/{1} {2}", paxResponse.passengerDetails.lastName, paxResponse.passengerDetails.firstName, paxResponse.passengerDetails.middleName),
                        PassengerIndex = paxResponse.passengerIndex,
                        CheckBoxText = FontAwesome.CheckSquare,
                        CheckBoxColor = (Color)Application.Current.Resources["lighterGreen"],
                        IsPaxInfant = (paxResponse.passengerInfo.type.Equals("INF")) ? true : false,
                        IsUserSelectForUpdate = true
                    });
                }
            }
        }
    }
}
