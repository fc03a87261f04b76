/*
 * Collects a frequent flyer program for the non-infant passengers of a reservation. The
 * constructor drops infants from the passenger list, gives that list and the seat response to the
 * view model, and flags the platform. It then starts Initialize, which loads the passenger and UI
 * data behind a HUD. Focusing the program entry opens a modal picker instead of editing text. The
 * picked item sets both the display label and a FrequentFlyerProgram object on the view model,
 * while a DEFAULT or null pick clears both. The same picker body appears in the constructor's
 * Focused lambda and in OnFrequentFlyerProgramFocused.
 */
using DallaVex.Shared;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class MyTripOptionAddFrequentFlyer : MyTripOptionAddFrequentFlyerXaml
    {
        private bool IsViewModelInitialized = false;

        public MyTripOptionAddFrequentFlyer(InitializeSeatsMTOResponse initializeSeatsMTOResponse, ObservableCollection<SelectedPNRPassenger> selectedPax)
        {
            var paxList = selectedPax;
            // The parameter is rebound to a new collection, so the caller's collection keeps its
            // infants. For example, an adult, a child and an infant become a list of just the
            // adult and the child.
            selectedPax = new ObservableCollection<SelectedPNRPassenger>();
            foreach (var pax in paxList)
            {
                if (!pax.IsPaxInfant)
                    selectedPax.Add(pax);
            }
            ViewModel.PassengerList = selectedPax;
            ViewModel.InitializeSeatsMTOResponse = initializeSeatsMTOResponse;
            InitializeComponent();
            // At most one platform flag is set; on any other platform both keep their defaults.
            if (Device.RuntimePlatform == Device.Android)
            {
                ViewModel.IsPlatformAndroid = true;
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                ViewModel.IsPlatformiOS = true;
            }
            // Initialize is async void, so the constructor does not wait for it; it runs only
            // until its first await.
            Initialize();


            etyFrequentFlyerProgram.Focused += async (sender, e) =>
            {
                // The entry loses focus at once, so it behaves like a button and a later focus
                // opens the picker again.
                etyFrequentFlyerProgram.Unfocus();
                var source = new System.Collections.Generic.List<PopupDataPickerModel>();
                // With a null program list, no picker opens and the view model is left unchanged.
                if (ViewModel.FrequentFlyerProgramList != null)
                {
                    source.AddRange(ViewModel.FrequentFlyerProgramList.Select(item =>
                            new PopupDataPickerModel
                            {
                                Id = item.Id,
                                Name = item.Name,
                                Value = item.Value,
                                NameEN = item.NameEN
                            }
                ));
                    var list = new PopupDataPickerPage(source, DallaVex.Shared.Resources.LoyaltyProgram, (item) =>
                    {
                        // ToUpper makes the DEFAULT check ignore case, so "default" also clears.
                        // An item whose Value is null gives null, which is not "DEFAULT", so it is
                        // accepted as a choice.
                        if (item != null && item.Value?.ToUpper() != "DEFAULT")
                        {
                            ViewModel.FrequentFlyerProgram = item.Label;
                            ViewModel.FrequentFlyerProgramObj = new FrequentFlyerProgram
                            {
                                Id = item.Id,
                                Value = item.Value,
                                Name = item.Name,
                                NameEN = item.NameEN
                            };
                        }
                        else
                        {
                            ViewModel.FrequentFlyerProgram = null;
                            ViewModel.FrequentFlyerProgramObj = null;
                        }
                    })
                    {
                        BarBackgroundColor = Color.White
                    };
                    await PageService.GetPageServiceInstance.OnPushModalAsync(list);
                }
            };
        }

        protected override async void Initialize()
        {
            NavigationPage.SetHasNavigationBar(this, true);
            // A null Next resource stays null after ?.ToUpper, so no exception is thrown here.
            ViewModel.SubmitButtonText = DallaVex.Shared.Resources.Next?.ToUpper();
            // The three view-model steps run in this order, each awaited before the next starts,
            // while the HUD stays shown.
            using (new HUD())
            {
                await ViewModel.PreparePassengerDetail();
                await ViewModel.UpdateUIElementDataAsync();
                await ViewModel.InitializeSelectedPaxDetailAsync();
            }
        }

        /// <summary>
        /// This repeats the constructor's Focused lambda: unfocus, build picker items from
        /// FrequentFlyerProgramList, and set or clear the chosen program.
        /// </summary>
        private async void OnFrequentFlyerProgramFocused(object sender, FocusEventArgs e)
        {
            etyFrequentFlyerProgram.Unfocus();
            var source = new System.Collections.Generic.List<PopupDataPickerModel>();
            if (ViewModel.FrequentFlyerProgramList != null)
            {
                source.AddRange(ViewModel.FrequentFlyerProgramList.Select(item =>
                        new PopupDataPickerModel
                        {
                            Id = item.Id,
                            Name = item.Name,
                            Value = item.Value,
                            NameEN = item.NameEN
                        }
            ));
                var list = new PopupDataPickerPage(source, DallaVex.Shared.Resources.LoyaltyProgram, (item) =>
                {
                    // A DEFAULT value (any case) or a null item clears both the label and the
                    // program object.
                    if (item != null && item.Value?.ToUpper() != "DEFAULT")
                    {
                        ViewModel.FrequentFlyerProgram = item.Label;
                        ViewModel.FrequentFlyerProgramObj = new FrequentFlyerProgram
                        {
                            Id = item.Id,
                            Value = item.Value,
                            Name = item.Name,
                            NameEN = item.NameEN
                        };
                    }
                    else
                    {
                        ViewModel.FrequentFlyerProgram = null;
                        ViewModel.FrequentFlyerProgramObj = null;
                    }
                })
                {
                    BarBackgroundColor = Color.White
                };
                await PageService.GetPageServiceInstance.OnPushModalAsync(list);
            }
        }
    }

    /// <summary>
    /// A non-generic subclass gives the XAML a concrete base type that fixes the view model to
    /// MyReservationTripOptionPaxUpdateViewModel.
    /// </summary>
    public class MyTripOptionAddFrequentFlyerXaml : BaseContentPage<MyReservationTripOptionPaxUpdateViewModel> { }
}
