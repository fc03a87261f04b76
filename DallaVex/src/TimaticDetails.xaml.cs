/*
 * Shows one visa-and-health response: the constructor builds the views, binds them to a view model
 * created with the page, then hands that view model the response to prepare.
 */
using System.Collections.ObjectModel;
using DallaVex.Shared;
using DallaVex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    public partial class TimaticDetails : ContentPage
    {
        TimaticDetailsViewModel ViewModel = new TimaticDetailsViewModel();
        ObservableCollection<TimaticVisaAndHealthResponse> visaAndHealthCheckRes;

        public TimaticDetails(TimaticVisaAndHealthResponse visaAndHealthResponse)
        {
            InitializeComponent();

            BindingContext = ViewModel;
            ViewModel.PrepareViewModel(visaAndHealthResponse);
        }
    }
}
