/*
 * Makes the program entry of the frequent-flyer check-in form act as a picker. Focusing it drops
 * focus and loads the program list from the view model once per page instance. It then copies the
 * programs into picker rows and pushes a modal picker. A chosen row writes both the label text and
 * a program object back to the view model. OnAppearing asks the view model to prepare its form
 * each time the page shows.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Check-in tab finding the booking by frequent flyer program, number and last name; the
    /// program field opens the list of programs.
    /// </summary>
    public partial class CheckInByFrequentFlyerPage : CheckInByFrequentFlyerPageXaml
    {
        /// <summary>
        /// Set only after a load finishes without throwing, so a failed load is retried on the next
        /// focus.
        /// </summary>
        bool programsLoaded;

        public CheckInByFrequentFlyerPage()
        {
            InitializeComponent();
            if (Device.RuntimePlatform == Device.iOS)
            {
                IconImageSource = "frequent_flyer.png";
            }

            etyFrequentFlyerProgram.Focused += async (sender, e) =>
            {
                // The entry only opens the program list; no keyboard is shown for it.
                etyFrequentFlyerProgram.Unfocus();
                try
                {
                    if (!programsLoaded)
                    {
                        await ViewModel.PrepareFrequntFlyerProgramList();
                        programsLoaded = true;
                    }
                    // The picker rows are rebuilt on every focus from the view model's current
                    // list, so they always match what was last loaded.
                    var list = new List<PopupDataPickerModel>();
                    foreach (var item in ViewModel.FrequentFlyerProgramList)
                    {
                        list.Add(new PopupDataPickerModel
                        {
                            Id = item.Id,
                            Name = item.Name,
                            Value = item.Value,
                            NameEN = item.NameEN
                        });
                    }
                    var popupPage = new PopupDataPickerPage(list, Shared.Resources.LoyaltyProgram, (selectedItem) =>
                    {
                        // A null selection leaves the view model's program unchanged.
                        if (selectedItem != null)
                        {
                            ViewModel.FrequentFlyerProgram = selectedItem.Label;
                            // The label goes to the visible field, while the object keeps Id,
                            // Value, Name and NameEN for later use.
                            ViewModel.FrequentFlyerProgramObj = new FrequentFlyerProgram
                            {
                                Id = selectedItem.Id,
                                Value = selectedItem.Value,
                                Name = selectedItem.Name,
                                NameEN = selectedItem.NameEN
                            };
                        }
                    }, true, false);
                    popupPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushModalAsync(popupPage);
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName);
                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel.PrepareCheckInByFrequentFlyerViewModel();
        }
    }

    public partial class CheckInByFrequentFlyerPageXaml : BaseContentPage<CheckInByFrequentFlyerViewModel> { }
}
