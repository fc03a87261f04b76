/*
 * Shows the free baggage allowance for a list of passengers. The constructor sets the title,
 * falling back to the shared BaggageAllowance resource when none is passed. It marks each
 * disclosure with the tabbed-page flag and gives the list to the view model as an observable
 * collection. Any row selection is cleared at once, so the rows are display only.
 */
namespace DallaVex.Booking
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using DallaVex.CheckIn;
    using DallaVex.Shared;
    using System.Reactive.Linq;
    using Plugin.Connectivity;
    using Xamarin.Forms;
    using Rg.Plugins.Popup.Extensions;
    using System.Collections.Concurrent;
    using System.Collections.ObjectModel;
    #endregion
    public partial class FreeBaggageAllowancePage : FreeBaggageAllowancePageXaml
    {
        #region Constructors
        public FreeBaggageAllowancePage(List<PassengerBaggageDisclosure> passengerBaggageDisclosureList, string title = null, bool isTabbedPage = false)
        {
            InitializeComponent();
            Title = title != null ? title : DallaVex.Shared.Resources.BaggageAllowance;

            // All is used only for its side effect: the lambda always returns true, so the scan
            // visits every element and the flag is set on each one.
            passengerBaggageDisclosureList.All(p => { p.IsTabbedPage = isTabbedPage; return true; });
            this.ViewModel.PassengerBaggageDisclosureList = new ObservableCollection<PassengerBaggageDisclosure>(passengerBaggageDisclosureList);
        }

        #endregion

        void flightAvailableListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            flightAvailableListView.SelectedItem = null;
        }
    }
}
