/*
 * Sets up a page that shows transit visa and hotel details for check-in, using an airports
 * response handed in by the caller. The constructor stores the airports on the view model, builds
 * the XAML, and runs Initialize, which asks the view model to prepare its display data. It then
 * picks the platform-specific save button. A tapped email button opens a popup and passes the
 * entered address to the view model's email command.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using DallaVex.Shared;

using Rg.Plugins.Popup.Services;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.CheckInUpgrade {
    public partial class TrasitVisaAndHotel : TrasitVisaAndHotelXmal {
        
        public TrasitVisaAndHotel (AirportsResponse airportsResponse, bool showEmailTrasitVoucherButton = false) {
            // Assigned before Initialize runs, so the view model already holds the airports when
            // PerpereForDisplay is called.
            ViewModel.Airports = airportsResponse;
            InitializeComponent ();
            Initialize ();

            if (Device.RuntimePlatform == "Android") {
                SaveToGalleryAndroid.IsVisible = true;
                AddToWalletiOS.IsVisible = false;
            }
            else if (Device.RuntimePlatform == "iOS") {
                // On iOS, the wallet button shows when no hotel and eVisa response exists yet.
                // When one does exist, the button shows only if some passenger detail carries a
                // WalletVoucherUri.
                if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.hotelAndEvisaRespose != null)
                {
                    bool showWalletButton = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.hotelAndEvisaRespose?.Any(
                        
                        pax=>pax.passengerDetails.Any(wallet=>wallet.WalletVoucherUri!=null))==true? true:false;

                    if(showWalletButton)
                        AddToWalletiOS.IsVisible = true;
                    else
                        AddToWalletiOS.IsVisible = false;

                    SaveToGalleryAndroid.IsVisible = false;
                }
                else
                {
                    AddToWalletiOS.IsVisible = true;
                    SaveToGalleryAndroid.IsVisible = false;
                }
                
            }
            EmailTransitVouvher.IsVisible = false;
        }

        protected override async void Initialize () {
            base.Initialize ();

            try {
                // IsBusy is raised only around PerpereForDisplay, and failures go to the error log
                // with the type name.
                ViewModel.IsBusy = true;
                ViewModel.PerpereForDisplay ();

                ViewModel.IsBusy = false;
            }
            catch (Exception ex) {
                Utility.ErrorLog (ex, GetType ().FullName + "." + GetType ().Name);
            }
        }

        void EmailTransitVoucher_Clicked (object sender, EventArgs e) {
            try {
                // Dims the page while the email popup is open.
                Opacity = 0.5;
                // The popup is pushed from a background task. When the user submits an address,
                // the callback sends it to EmailTransitVoucherCommand.
                Task.Run (async () => {
                    await PopupNavigation.Instance.PushAsync (new EmailPopUp ((string email) => {
                        ViewModel.EmailTransitVoucherCommand.Execute (email);
                    }), true);
                });

            }
            catch (Exception ex) {
                Utility.ErrorLog (ex, GetType ().FullName + "." + GetType ().Name);
            }
        }

    }

    /// <summary>
    /// Closes the generic BaseContentPage over TrasitVisaAndHotelViewModel, so the partial page
    /// class can derive from a non-generic type.
    /// </summary>
    public class TrasitVisaAndHotelXmal : BaseContentPage<TrasitVisaAndHotelViewModel> { }

}
