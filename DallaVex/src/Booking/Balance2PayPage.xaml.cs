/*
 * A page that shows a Balance2PayViewModel, optionally without a back button. On each appearance
 * it asks the view model to load payment options while it has none.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    /// <summary>
    /// Balance payment of a held booking; loads the payment options when it appears.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Balance2PayPage : ContentPage
    {
        public Balance2PayViewModel ViewModel { get; }
        public BankSearchType BankSearchType { get; }

        public Balance2PayPage(Balance2PayViewModel viewModel, BankSearchType bankSearchType, bool hideBackButton)
        {
            InitializeComponent();
            ViewModel = viewModel;
            BankSearchType = bankSearchType;
            BindingContext = viewModel;
            // The back button is hidden when hideBackButton is true.
            NavigationPage.SetHasBackButton(this, !hideBackButton);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Options are fetched only while the list is empty, so coming back to the page does
            // not reload or duplicate them. FetchPaymentOptions handles its own errors, so this
            // async void method does not receive exceptions from it.
            if (ViewModel != null && ViewModel.PaymentOptionNames.Count == 0)
            {
                await ViewModel.FetchPaymentOptions();
            }
        }
    }
}
