/*
 * Payment page for a chosen upgrade offer. The constructor passes the operations and the add-offer
 * response to the view model and builds its list. It then copies the response's cookies into a
 * static holder and loads the XAML.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public partial class FlatFreeUpgradePaymentPage : FlatFreeUpgradePaymentPageXaml
    {
        public FlatFreeUpgradePaymentPage(List<UpgradeOfferOperation> upgradeOfferOperations, AddUpgradeOfferResponse response)
        { 
            // An exception in any of these steps is logged with the type name and is not rethrown.
            try
            {
                ViewModel.UpgradeOfferOperations = upgradeOfferOperations;
                ViewModel.AddUpgradeOfferResponse = response;
                ViewModel.PrepareList();
                SabreCookieGlobalVariables.SabreCookies = response.cookieSabreDataRequest.SabreCookies;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, String.Format("{0}.{1}", this.GetType().FullName, this.GetType().Name));
            }
        }

        private void FlightUpgradeList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection keeps rows from staying highlighted; this handler does
            // nothing else when a row is selected.
            this.FlightUpgradeList.SelectedItem = null;
        }
    }

    public class FlatFreeUpgradePaymentPageXaml:BaseContentPage<FlatFreeUpgradePaymentViewModel>
    {
        public FlatFreeUpgradePaymentPageXaml()
        {
        }
    }
}
