/*
 * Upgrade-offer list page; the constructor gives the offer response to the view model and builds
 * the list before the XAML loads. Both taps and list selections end in the view model's
 * ItemSelectedCommand, with the row's item as the parameter.
 */
using System;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class FlatFreeUpgradeListPage : FlatFreeUpgradeListPageXaml
    {
        public FlatFreeUpgradeListPage(GetUpgradeOfferResponse getUpgradeOfferResponse)
        {
            try
            {
                ViewModel.GetUpgradeOfferResponse = getUpgradeOfferResponse;
                ViewModel.PrepareListView();
                InitializeComponent();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, String.Format("{0}.{1}", this.GetType().FullName, this.GetType().Name));
            }
        }
        /// <summary>
        /// Gets the row's item from the CommandParameter of the layout's first gesture recognizer.
        /// A sender that is not a StackLayout throws inside the try and is logged.
        /// </summary>
        private void OnUpgradeItem_Tapped(object source, EventArgs args)
        {
            var layout = source as StackLayout;
            try
            {
                var tappedFlightGestures = layout.GestureRecognizers.FirstOrDefault() as TapGestureRecognizer;
                var selectedItemList = tappedFlightGestures?.CommandParameter as FlatFreeUpgradeItem;

                if (selectedItemList != null)
                {
                    ViewModel.ItemSelectedCommand.Execute(selectedItemList);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
            }
        }

        private void FlightUpgradeList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var selectedItemList = e.SelectedItem;
            // Resetting to null lets the same row be chosen again. It raises ItemSelected once
            // more with a null item, which the check below ignores.
            this.FlightUpgradeList.SelectedItem = null;

            if (selectedItemList != null)
            {
                ViewModel.ItemSelectedCommand.Execute(selectedItemList);
            }
        }
    }

    public class FlatFreeUpgradeListPageXaml : BaseContentPage<FlatFreeUpgradeListViewModel>
    {
        public FlatFreeUpgradeListPageXaml()
        {

        }
    }
}
