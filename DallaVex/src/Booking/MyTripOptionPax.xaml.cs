/*
 * Fills and submits the update form for the passengers picked on the trip option list. The
 * constructor gives the view model the chosen passengers, the InitializeSeatsMTOResponse and the
 * platform flags, starts its loading, and then links four entries to popup pickers. A pick writes
 * both the shown label and the matching list object back into the view model. Initialize is not
 * awaited, so the pickers are linked while loading is still running.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Updates the contact and travel document details of the passengers chosen on the trip
    /// option passenger list (manage trip, passenger/DetailUpdate).
    /// </summary>
    public partial class MyTripOptionPax : MyTripOptionPaxXaml
    {
        public MyTripOptionPax(InitializeSeatsMTOResponse initializeSeatsMTOResponse,
            ObservableCollection<SelectedPNRPassenger> selectedPax, bool isFromTicketConfirmationPage = false)
        {
            // Set before InitializeComponent so the bindings built from the XAML find these values
            // already in place.
            ViewModel.PassengerList = selectedPax;
            ViewModel.InitializeSeatsMTOResponse = initializeSeatsMTOResponse;
            ViewModel.IsFromTicketConfirmationPage = isFromTicketConfirmationPage;

            InitializeComponent();

            // At most one flag is set; on any other platform both keep their defaults.
            if (Device.RuntimePlatform == "Android")
            {
                ViewModel.IsPlatformAndroid = true;
            }
            else if (Device.RuntimePlatform == "iOS")
            {
                ViewModel.IsPlatformiOS = true;
            }

            Initialize();

            // Focusing one of these entries opens its picker, as the meal request does. The choice
            // shows its label and sets the object the update writes back.
            OpenPickerOnFocus(etyCountryCode, ViewModel.PopupCountryCodePicker, DallaVex.Shared.Resources.CountryCode, (selected) =>
            {
                // The object is looked up by Value in the full list; if that list is null or has
                // no match, it becomes null while the label is still shown.
                ViewModel.CountryCodeObj = ViewModel.CountryCodeList?.FirstOrDefault(item => item.Value == selected.Value);
                ViewModel.CountryCode = selected.Label;
            });
            OpenPickerOnFocus(etyDocumentType, ViewModel.PopupDocumentTypePicker, DallaVex.Shared.Resources.DocumentType, (selected) =>
            {
                ViewModel.DocumentTypeObj = ViewModel.DocumentTypeList?.FirstOrDefault(item => item.Value == selected.Value);
                ViewModel.DocumentType = selected.Label;
            });
            OpenPickerOnFocus(etyIssuingCountry, ViewModel.PopupIssuingCountryPicker, DallaVex.Shared.Resources.IssuingCountry, (selected) =>
            {
                ViewModel.IssuingCountryObj = ViewModel.IssuingCountryList?.FirstOrDefault(item => item.Value == selected.Value);
                ViewModel.IssuingCountry = selected.Label;
            });
            OpenPickerOnFocus(etyNationality, ViewModel.PopupNationalityPicker, DallaVex.Shared.Resources.Nationality, (selected) =>
            {
                ViewModel.NationalityObj = ViewModel.NationalityList?.FirstOrDefault(item => item.Value == selected.Value);
                ViewModel.Nationality = selected.Label;
            });
        }

        void OpenPickerOnFocus(Entry entry, List<PopupDataPickerModel> pickerList, string title, Action<PopupDataPickerModel> onSelected)
        {
            // Every popup opened from this entry is built from the list object passed here,
            // whatever the view model holds later.
            entry.Focused += async (object sender, FocusEventArgs e) =>
            {
                // Focus is dropped at once so nothing is typed into the entry; its text comes only
                // from the picker, and the next tap focuses it again and reopens the popup.
                entry.Unfocus();
                PopupDataPickerPage changePrompt = new PopupDataPickerPage(pickerList, title, (selected) =>
                {
                    // A null choice, as when the popup closes without a pick, leaves the current
                    // values untouched.
                    if (selected != null)
                    {
                        onSelected(selected);
                    }
                });

                changePrompt.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushModalAsync(changePrompt);
            };
        }

        protected override async void Initialize()
        {
            NavigationPage.SetHasNavigationBar(this, true);

            // If the resource is null, the text is null rather than an exception being thrown.
            ViewModel.SubmitButtonText = DallaVex.Shared.Resources.Next?.ToUpper();

            // The HUD stays up until all three loads finish; each is awaited in turn, so each
            // starts only after the one before it ends.
            using (new HUD())
            {
                await this.ViewModel.PreparePassengerDetail();
                await this.ViewModel.UpdateUIElementDataAsync();
                await this.ViewModel.InitializeSelectedPaxDetailAsync();
            }
        }
    }
}
