/*
 * Lets the user pick a meal request for the passengers chosen on the previous page. The
 * constructor puts the passenger list, seat response and confirmation flag on the view model,
 * loads the XAML, records the platform and starts Initialize. Initialize loads passenger and UI
 * data in three awaited steps under a HUD. Focusing the meal entry opens a modal picker, and the
 * choice is written back to MealRequest and MealRequestObj.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.CheckIn;

namespace DallaVex.Booking
{
    public partial class MyTripOptionUpdateMeal : MyTripOptionUpdateMealXaml
    {
        bool IsViewModelInitialized = false;

        public MyTripOptionUpdateMeal(InitializeSeatsMTOResponse initializeSeatsMTOResponse,
            ObservableCollection<SelectedPNRPassenger> selectedPax, bool isFromTicketConfirmationPage = false)
        {
            // Set before InitializeComponent so the values are in place when the XAML loads.
            ViewModel.PassengerList = selectedPax;
            ViewModel.InitializeSeatsMTOResponse = initializeSeatsMTOResponse;
            ViewModel.IsFromTicketConfirmationPage = isFromTicketConfirmationPage;

            InitializeComponent();

            // At most one platform flag is set here, and on any other platform neither is touched.
            if (Device.RuntimePlatform == "Android")
            {
                ViewModel.IsPlatformAndroid = true;
            }
            else if (Device.RuntimePlatform == "iOS")
            {
                ViewModel.IsPlatformiOS = true;
            }

            // Initialize is async void, so the constructor resumes at its first await and may
            // attach the focus handler below before loading ends.
            Initialize();

            etyMealRequest.Focused += async (object sender, FocusEventArgs e) =>
            {
                // Unfocusing at once makes the entry act only as a trigger for the picker, never
                // as a text field.
                etyMealRequest.Unfocus();
                var mealReqList = new List<PopupDataPickerModel>();
                foreach (var meal in ViewModel.MealRequestList)
                {
                    mealReqList.Add(new PopupDataPickerModel()
                    {
                        Name = meal.Name,
                        Value = meal.Code,
                        NameEN = meal.NameEN
                    });
                }

                PopupDataPickerPage changePrompt = new PopupDataPickerPage(mealReqList, DallaVex.Shared.Resources.MealRequest, (SelectedMealRequest) =>
                {
                    // A null selection, or a value that upper-cases to "DEFAULT" (for example
                    // "default"), clears both fields. A non-null selection with a null Value
                    // passes the check and is stored.
                    if (SelectedMealRequest != null)
                    {
                        if (SelectedMealRequest.Value?.ToUpper() != "DEFAULT")
                        {
                            ViewModel.MealRequest = SelectedMealRequest.Label;
                            ViewModel.MealRequestObj = new Meal()
                            {
                                Code = SelectedMealRequest.Value,
                                Name = SelectedMealRequest.Name,
                                NameEN = SelectedMealRequest.NameEN
                            };
                        }
                        else
                        {
                            ViewModel.MealRequest = null;
                            ViewModel.MealRequestObj = null;
                        }
                    }
                    else
                    {
                        ViewModel.MealRequest = null;
                        ViewModel.MealRequestObj = null;
                    }
                },
                true, false);

                changePrompt.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushModalAsync(changePrompt);
            };
        }

        protected override async void Initialize()
        {
            NavigationPage.SetHasNavigationBar(this, true);

            ViewModel.SubmitButtonText = DallaVex.Shared.Resources.Next?.ToUpper();

            // The HUD is disposed only after all three steps have finished, and they run in this
            // order.
            using (new HUD())
            {
                await this.ViewModel.PreparePassengerDetail();
                await this.ViewModel.UpdateUIElementDataAsync();
                await this.ViewModel.InitializeSelectedPaxDetailAsync();
            }
        }
    }
}
