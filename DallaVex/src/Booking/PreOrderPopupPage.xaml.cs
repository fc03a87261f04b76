/*
 * Popup that previews one meal and records it as a passenger's choice. The constructor looks the
 * meal id up across all segments of the shared eligible meal response and fills in the image,
 * title and description. The button writes the meal id and name into the shared save request for
 * that passenger and flight, then closes the popup.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreOrderPopupPage : PopupPage
    {
        long mealID;
        string mealName;
        PreOrderEligiblePaxViewModel selectedPassenger;
        public PreOrderPopupPage(PreOrderEligiblePaxViewModel selectedPassenger, string mealid)
        {
            try
            {
                InitializeComponent();

                // Without a passenger or an id, the popup stays empty and the fields keep their
                // defaults.
                if (selectedPassenger == null || string.IsNullOrEmpty(mealid))
                {
                    return;
                }
                this.selectedPassenger = selectedPassenger;
                // A non-numeric id makes long.Parse throw; the exception is logged and the popup
                // content stays blank.
                mealID = long.Parse(mealid);

                string url = "";
                string title = "";
                string discription = "";

                foreach (MealRes segment in PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse.MealsPerSegment)
                {

                    foreach (AvailableMeals offeredMeal in segment.availableMeals)
                    {
                        // The loop does not stop at a match, so if the id appears in several
                        // segments, the last one supplies the shown values and mealName.
                        if (mealID == offeredMeal.id)
                        {
                            // A null image path falls back to the bundled meal.png.
                            url = offeredMeal.imagePath != null ? offeredMeal.imagePath : "meal.png";
                            title = offeredMeal.mealName;
                            mealName = offeredMeal.mealName;
                            discription = offeredMeal.ingrediants;

                        }
                    }
                }
                // The view is filled only when image, title and ingredients are all non-empty; a
                // meal missing any of them keeps the XAML defaults.
                if (!string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(discription))
                {
                    ImagePreview.Source = url.Trim();
                    MealTitle.Text = title;
                    MealDiscription.Text = discription;

                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName, GetType().Name);
            }
        }

        async void Button_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Every save entry whose name and flight number match the passenger is updated, so
                // duplicate entries all change; the flight number is compared as a string.
                PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave.SaveMealReq.ForEach(pax =>
                {
                    if (pax.PaxName == selectedPassenger.FullName)
                    {
                        if (pax.FlightNumber == selectedPassenger.FlightNumber.ToString())
                        {
                            pax.MealID = mealID;
                            pax.MealName = mealName;
                        }
                    }
                });
                // Marks on the shared response that a pre-order choice now exists.
                PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse.IsPreOrderExist = true;

                // Pops the underlying page through the page service, then dismisses this popup
                // with animation.
                await PageService.GetPageServiceInstance.OnPopAsync();
                await PopupNavigation.Instance.PopAsync(true);



            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName, GetType().Name);
            }
        }




        protected override bool OnBackgroundClicked()
        {
            return base.OnBackgroundClicked();
        }
    }
}
