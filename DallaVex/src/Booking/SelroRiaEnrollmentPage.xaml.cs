using DallaVex.Shared;
using System;
using System.Linq;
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
                // The first invalid field's message shows at the top of the form.
                ViewModel.ScrollToProperty += property =>
                {
                    ValidationError.Text = ViewModel.GetErrors(property)?.Cast<object>().FirstOrDefault()?.ToString();
                    ValidationError.IsVisible = !string.IsNullOrEmpty(ValidationError.Text);
                };
                ViewModel.ErrorsChanged += (sender, e) => ValidationError.IsVisible &= ViewModel.HasErrors;
                // The view model's lists are plain properties: each picker takes its list once loaded
                // (the states and cities after each search, when the view model is no longer busy).
                ViewModel.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName != nameof(ViewModel.IsBusy) || ViewModel.IsBusy)
                        return;
                    if (StatePicker.ItemsSource != ViewModel.StateList)
                        StatePicker.ItemsSource = ViewModel.StateList;
                    if (CityPicker.ItemsSource != ViewModel.CityList)
                        CityPicker.ItemsSource = ViewModel.CityList;
                };
                // Month numbers 1-12, for the birth date the view model builds from the month name.
                ViewModel.MonthLists = ViewModel.MonthListsEN = Enum.GetValues(typeof(Months)).Cast<object>()
                    .Select((month, i) => new MonthList { MonthEN = month.ToString(), MonthName = DallaVex.Shared.Resources.ResourceManager.GetString(month.ToString(), DallaVex.Shared.Resources.Culture) ?? month.ToString(), Value = i + 1 }).ToList();
                MonthPicker.ItemsSource = ViewModel.MonthLists;
                await ViewModel.PrepareEnrollmentViewModel();
                TitlePicker.ItemsSource = ViewModel.AmaduesTitleList;
                NationalityPicker.ItemsSource = ViewModel.NationalityList;
                CountryCodePicker.ItemsSource = ViewModel.CountryCodeList;
                CountryPicker.ItemsSource = ViewModel.CountryList;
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

        // A tap on the box accepts or withdraws the terms through the view model's own toggle.
        void TermsCheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (e.Value != ViewModel.IsTermsAndConditionsChecked)
                ViewModel.OnActiveAndInActiveTermsAndConditionsCommand.Execute(null);
        }
    }
}
