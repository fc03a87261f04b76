using DallaVex.Shared;
using System;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Enrolment form (the project's own missing page of SelroRiaEnrollmentViewModel): loads the
    /// lists, and on each pick fills the field the view model validates; a country loads its
    /// states, a state its cities.
    /// </summary>
    public partial class SelroRiaEnrollmentPage : SelroRiaEnrollmentPageXaml
    {
        public SelroRiaEnrollmentPage()
        {
            InitializeComponent();
            Initialize();
        }

        protected override async void Initialize()
        {
            base.Initialize();
            try
            {
                await ViewModel.PrepareEnrollmentViewModel();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        void TitlePicker_SelectedIndexChanged(object sender, EventArgs e) => ViewModel.EnrollmentTitle = ViewModel.TitleObj?.ComboName;

        void MonthPicker_SelectedIndexChanged(object sender, EventArgs e) => ViewModel.Month = (MonthPicker.SelectedItem as MonthList)?.MonthName;

        void NationalityPicker_SelectedIndexChanged(object sender, EventArgs e) => ViewModel.EnrollmentNationality = ViewModel.NationalityObj?.Name;

        void CountryCodePicker_SelectedIndexChanged(object sender, EventArgs e) => ViewModel.EnrollmentCountryCode = ViewModel.CountryCodeObj?.Name;

        void CountryPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewModel.EnrollmentCountry = ViewModel.CountryObj?.Name;
            if (ViewModel.CountryObj != null)
                ViewModel.StateSearch(ViewModel.CountryObj.Value);
        }

        void StatePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewModel.EnrollmentState = ViewModel.StateObj?.StateName;
            if (ViewModel.StateObj != null)
                ViewModel.CitiesSearch(ViewModel.StateObj.StateCode);
        }

        void CityPicker_SelectedIndexChanged(object sender, EventArgs e) => ViewModel.EnrollmentCity = ViewModel.CityObj?.CityCode;
    }
}
