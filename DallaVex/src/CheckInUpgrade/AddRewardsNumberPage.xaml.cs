/*
 * Collects a passenger's loyalty programme and number. The constructor stores the submit callback
 * on the view model, copies in any existing account's number and programme plus the name and
 * passenger id, and runs the view model's preparation command before the XAML is built. Initialize
 * then awaits PrepareViewModel under a HUD and hooks the programme entry's Focused event, so
 * focusing that field opens a picker popup instead of the keyboard. The picker writes both a
 * display string and a FrequentFlyerProgram object back to the view model, or clears both
 * together.
 */
using System;
using Rg.Plugins.Popup.Services;
using DallaVex.Shared;
using System.Collections.Generic;
using System.Net.Http;
using DallaVex.CheckInUpgrade;
using Xamarin.Forms.Xaml;

namespace DallaVex.CheckInUpgrade
{
    public partial class AddRewardsNumberPage : AddRewardsNumberPageXaml
    {
        public AddRewardsNumberPage(LoyaltyAccount frequentFlyer, string fullName, string passengerId, Action<AddRewardsNumberViewModel> onRewardNumberSubmitted)
        {
            ViewModel.OnRewardsNumberSubmitted = onRewardNumberSubmitted;
            // With a null account the number and programme keep whatever the view model already
            // holds.
            if (frequentFlyer != null)
            {
                ViewModel.FrequentFlyerNumber = frequentFlyer.MemberId;
                ViewModel.FrequentFlyerProgram = frequentFlyer.MemberAirline;
            }

            ViewModel.FullName = fullName;
            ViewModel.PassengerId = passengerId;
            ViewModel.PrepareViewModelCommand.Execute(null);
            InitializeComponent();
            // Initialize runs after InitializeComponent because it uses etyFrequentFlyerProgram,
            // which only exists once the XAML has been loaded.
            Initialize();
        }

        protected override async void Initialize()
        {
            base.Initialize();
            using (new HUD())
            {
                await ViewModel.PrepareViewModel();
                // The handler is attached only after PrepareViewModel has completed, so focusing
                // the field while the HUD is up does not open the picker.
                etyFrequentFlyerProgram.Focused += async (sender, e) =>
               {
                   // Dropping focus at once keeps the keyboard from opening and lets a later tap
                   // raise Focused again.
                   etyFrequentFlyerProgram.Unfocus();
                   // The programme list is copied into picker models on every focus, so the popup
                   // always reflects FrequentFlyerProgramList as it is at that moment.
                   var list = new List<PopupDataPickerModel>();

                   foreach (var item in ViewModel.FrequentFlyerProgramList)
                   {
                       list.Add(new PopupDataPickerModel
                       {
                           Id = item.Id,
                           Name = item.Name,
                           Value = item.Value,
                           NameEN= item.NameEN
                       });
                   }
                   var PopupPage = new PopupDataPickerPage(list, DallaVex.Shared.Resources.LoyaltyProgram, (selectedItem) =>
                    {
                        if (selectedItem != null)
                        {
                            // A Value of "DEFAULT" in any case, such as "Default", means no
                            // programme; a null Value makes the ?. result null, which is not
                            // "DEFAULT", so it is stored as a real choice.
                            if (selectedItem.Value?.ToUpper() != "DEFAULT")
                            {
                                // The display text comes from the picker's Label, while the stored
                                // programme object is rebuilt from Id, Value, Name and NameEN.
                                this.ViewModel.FrequentFlyerProgram = selectedItem.Label;
                                this.ViewModel.SelectedFrequentFlyerProgram = new FrequentFlyerProgram()
                                {
                                    Id = selectedItem.Id,
                                    Value = selectedItem.Value,
                                    Name = selectedItem.Name,
                                    NameEN = selectedItem.NameEN
                                };
                            }
                            else
                            {
                                this.ViewModel.FrequentFlyerProgram = null;
                                this.ViewModel.SelectedFrequentFlyerProgram = null;
                            }
                        }
                        else
                        {
                            // A null selection clears both fields, the same as choosing the
                            // DEFAULT entry.
                            this.ViewModel.FrequentFlyerProgram = null;
                            this.ViewModel.SelectedFrequentFlyerProgram = null;
                        }
                    }, true, false);
                   PopupPage.BarBackgroundColor = Xamarin.Forms.Color.White;
                   await PageService.GetPageServiceInstance.OnPushModalAsync(PopupPage);
               };
            }
        }
    }

    public partial class AddRewardsNumberPageXaml : BaseContentPage<AddRewardsNumberViewModel> { }
}
