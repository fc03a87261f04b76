using System;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// The document form of one passenger at check-in. The view model announces the completed
    /// passenger; the page hands it on under its own name, which is what the passenger list
    /// listens for.
    /// </summary>
    public partial class EditPassengerDetailsPage : EditPassengerDetailsPageXaml
    {
        readonly PassengerDetailsModel passengerDetails;
        bool prepared;

        public EditPassengerDetailsPage(PassengerDetailsModel passengerDetails)
        {
            this.passengerDetails = passengerDetails;
            InitializeComponent();
            MessagingCenter.Subscribe<EditPassengerDetailsViewModel, PassengerDetailsModel>(this, "PassengerDetails", (sender, model) =>
            {
                if (sender == ViewModel)
                {
                    MessagingCenter.Send(this, "PassengerDetails", model);
                }
            });
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (prepared)
                return;
            prepared = true;
            try
            {
                await ViewModel.PrepareViewModel(passengerDetails);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }

    public partial class EditPassengerDetailsPageXaml : BaseContentPage<EditPassengerDetailsViewModel> { }
}
