/*
 * Lists the lounges from a lounge search result and opens a detail page for the lounge the user
 * taps.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Models.Lounge_Finder;

namespace DallaVex.UI.Page
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StarAlianceLoungeViewPage: StarAllianceLoungeViewXaml
    {
        public StarAlianceLoungeViewPage(LoungeSearchResModel loungeSearchRes)
        {
            InitializeComponent();
            // Copies the result's lounge details into a new observable collection, which is what
            // the view model's list holds.
            ViewModel.StarAllianceLoungeLists = new System.Collections.ObjectModel.ObservableCollection<LoungeSearchResModel.LoungeDetail>(loungeSearchRes.LoungeDetails);

        }

        async void StarAllianceLoungeOnTapped(object sender, ItemTappedEventArgs e)
        {
            // The lounge is taken from the view model's TappedLounge, not from the event
            // arguments, and the list's selection is cleared afterwards.
            ViewModel.SelectedLounge = ViewModel.TappedLounge;
            ((ListView)sender).SelectedItem = null;

            // The detail page is pushed onto the application's main page navigation stack.
            await Application.Current.MainPage.Navigation.PushAsync(new StarAlianceLoungeViewDetail(ViewModel.SelectedLounge));
    }

    }

}
