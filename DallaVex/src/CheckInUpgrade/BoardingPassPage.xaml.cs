using System;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// The boarding passes of the booking. Right after check-in (or a fetch) they are built from
    /// the reply held in the shared check-in state and saved on the device; otherwise the saved
    /// ones are shown. With several passengers the picker chooses whose passes show.
    /// </summary>
    public partial class BoardingPassPage : BoardingPassPageXaml
    {
        readonly bool isFromCheckInResponse;
        readonly string selectedPassengerId;
        readonly PNRlookupResponse pnrLookupResponse;
        bool prepared;

        /// <param name="isFromCheckInResponse">true: build the passes from the reply in the shared check-in state; false: show the passes saved on the device.</param>
        /// <param name="selectedPassengerId">The passenger shown first; null shows the first one.</param>
        /// <param name="pNRLookupRS">A lookup reply to take the passes from instead.</param>
        /// <param name="fromPurchase">Opened after paying for extras at check-in.</param>
        public BoardingPassPage(bool isFromCheckInResponse = true, string selectedPassengerId = null, PNRlookupResponse pNRLookupRS = null, bool fromPurchase = false)
        {
            this.isFromCheckInResponse = isFromCheckInResponse || fromPurchase;
            this.selectedPassengerId = selectedPassengerId;
            pnrLookupResponse = pNRLookupRS;
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (prepared)
                return;
            prepared = true;
            try
            {
                using (new HUD())
                {
                    if (pnrLookupResponse != null)
                    {
                        ViewModel.FetchBoardingPass(pnrLookupResponse);
                    }
                    if (isFromCheckInResponse || pnrLookupResponse != null)
                    {
                        await ViewModel.ConstructAndSaveBoardingPass();
                    }
                    else
                    {
                        await ViewModel.GetCachedBoardingPassesAndPrepareForDispaly();
                    }
                    ViewModel.PrepareDataForDisplay(selectedPassengerId ?? ViewModel.AllBoardingPassDataList?.FirstOrDefault()?.PassengerId);
                    await ViewModel.PerpareGPayButton();
                    var passengers = ViewModel.AllBoardingPassDataList?.GroupBy(p => p.PassengerId).Select(g => g.First()).ToList();
                    if (passengers != null)
                    {
                        PassengerPicker.ItemsSource = passengers.Select(p => p.FullName).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        void PassengerPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            var passengers = ViewModel.AllBoardingPassDataList?.GroupBy(p => p.PassengerId).Select(g => g.First()).ToList();
            if (passengers != null && PassengerPicker.SelectedIndex >= 0 && PassengerPicker.SelectedIndex < passengers.Count)
            {
                ViewModel.PrepareDataForDisplay(passengers[PassengerPicker.SelectedIndex].PassengerId);
            }
        }
    }

    public partial class BoardingPassPageXaml : BaseContentPage<BoardingPassViewModel> { }
}
