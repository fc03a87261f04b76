/*
 * Lets the user pick a country of residence and a nationality, and remove listed airports. The
 * constructor builds the views, binds them to a view model created with the page, and asks it to
 * prepare its data. It then makes two entries open modal picker pages on focus instead of taking
 * typed text. Each pick is written back to the view model through a callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    public partial class TimaticInformation : ContentPage
    {
        TimaticInformationViewModel ViewModel = new TimaticInformationViewModel();

        public TimaticInformation()
        {
            InitializeComponent();

            BindingContext = ViewModel;
            ViewModel.PrepareTimaticInformation();
            #region xCountry.Focused
            xCountry.Focused += async (sender, e) =>
            {
                // Focus is dropped at once, so the entry only serves to open the picker.
                xCountry.Unfocus();
                List<PopupDataPickerModel> lst = new List<PopupDataPickerModel>();
                // A null view model or a null or empty list makes this false, so the picker opens
                // with an empty list rather than throwing.
                if (ViewModel?.CountryList?.Count > 0)
                {
                    // Each country is copied field by field into the model type the picker works
                    // with.
                    lst.AddRange(ViewModel.CountryList.Select((item) =>
                    {
                        return new PopupDataPickerModel()
                        {
                            Id = item.Id,
                            Name = item.Name,
                            Value = item.Value,
                            NameEN = item.NameEN,
                        };
                    }));
                }

                PopupDataPickerPage MBCP = new PopupDataPickerPage(lst, Shared.Resources.CountryofResidence, new Action<PopupDataPickerModel>((SelectedItem) =>
                 {
                     // A null selection leaves the current country unchanged.
                     if (null != SelectedItem)
                     {
                         // The shown text comes from Label, while the stored object is rebuilt
                         // from the four copied fields.
                         ViewModel.Country = SelectedItem.Label;
                         ViewModel.CountryObj = new Country()
                         {
                             Id = SelectedItem.Id,
                             Name = SelectedItem.Name,
                             Value = SelectedItem.Value,
                             NameEN = SelectedItem.NameEN,
                         };
                     }
                 }), false, false);
                MBCP.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushModalAsync(MBCP);
            };
            #endregion

            #region entyNationality.Focused
            entyNationality.Focused += async (sender, e) =>
            {
                entyNationality.Unfocus();
                // Unlike the country picker, this list is passed straight from the view model,
                // with no copy and no null check.
                PopupDataPickerPage NPDP = new PopupDataPickerPage(ViewModel.PopupNationalityPicker, Shared.Resources.Nationality, new Action<PopupDataPickerModel>((selected) =>
                 {
                     if (null == selected) return;
                     // ThreeDigitCountryCode is also copied here; the country object built above
                     // does not set it.
                     ViewModel.NationalityObj = new Nationality()
                     {
                         Id = selected.Id,
                         Name = selected.Name,
                         Value = selected.Value,
                         NameEN = selected.NameEN,
                         ThreeDigitCountryCode = selected.ThreeDigitCountryCode,
                     };
                     // The entry shows Name, while the code keeps Value.
                     ViewModel.Nationality = selected.Name;
                     ViewModel.NationalityCode = selected.Value;
                 }), false, false);
                NPDP.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushModalAsync(NPDP);
            };
            #endregion               
        }

        /// <summary>
        /// Expects sender to be an Image whose binding context is the row's Airport. A context that
        /// is not an Airport is passed on as null, and the view model does the removal.
        /// </summary>
        private async void DeleteListView(object sender, EventArgs e)
        {
            Airport DeleteItem = (sender as Image).BindingContext as Airport;
            (BindingContext as TimaticInformationViewModel).DeleteSelectedTimaticInformation(DeleteItem);
        }
    }
}
