/*
 * Popup page for choosing adult, child and infant counts; it passes the current counts and a
 * callback taking three ints to its view model.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public partial class PassengerTypeSelectionPopupPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        PassengerTypeSelectionPopupViewModel ViewModel;
        public PassengerTypeSelectionPopupPage(int noOfAdult, int noOfChild, int noOfInfant, System.Action<int, int, int> action)
        {
            try
            {
                // The binding context is set before InitializeComponent, so the XAML bindings find
                // the populated view model when they are built.
                BindingContext = ViewModel = new PassengerTypeSelectionPopupViewModel();
                ViewModel.NumberOfAdult = noOfAdult;
                ViewModel.NumberOfChild = noOfChild;
                ViewModel.NumberOfInfant = noOfInfant;
                ViewModel.PaxSelectionAction = action;
                ViewModel.InitializeButtonColors();
                InitializeComponent();
            }
            catch (System.Exception e)
            {
                // Setup failures are logged and swallowed, so the page may still open partly
                // built.
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
            }
        }

        void AgeInfoButton_Clicked(object sender, System.EventArgs e)
        {
            // Only shows the age-rule text; no counts change.
            DallaVex.Shared.Resources.AgeIsDeterminedByDepartureDateOfTheFirstFlight.ToToast();
        }
    }
}
