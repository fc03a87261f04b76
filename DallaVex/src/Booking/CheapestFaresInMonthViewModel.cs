/*
 * Backs a page that shows the cheapest fares for each month of a route and lets the user open one
 * month's daily fares, open filters or leave to the home page. The bindable properties store a
 * value and then raise a change notification through SetPropertyChanged. The constructor wires
 * three commands to private handlers. Selecting a month looks up that month's daily fares in
 * MonthlyCheapestFaresList and pushes a daily page with the route fields. Errors in the load and
 * selection paths are logged, not rethrown.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Plugin.Connectivity;
using Xamarin.Forms;
using HUD = DallaVex.Shared.HUD;

namespace DallaVex.Booking
{
    public class CheapestFaresInMonthViewModel : BaseViewModel
    {
        private ICheapestFaresService cheapestFares;
        /// <summary>
        /// Starts as an empty collection rather than null, so bindings and the month lookup have a
        /// list from the start. The setter replaces the whole collection and raises a notification,
        /// while changes to its items are reported by the ObservableCollection itself.
        /// </summary>
        private ObservableCollection<CheapestFareMonthly> _cheapestFareMonthly = new ObservableCollection<CheapestFareMonthly>();
        private bool noCheapestFaresFound;
        private string _destination;
        private string monthlyCheapestFaresLabel;
        private string _noCheapestFaresMessage;
        private string monthlyCheapestFaresTitle;
        private string deparureAirport;
        private string departureAirportCode;
        private string monthlyCheapestFaresFooterText;
        public string MonthlyCheapestFaresFooterText
        {
            get => monthlyCheapestFaresFooterText;
            set
            {
                monthlyCheapestFaresFooterText = value;
                SetPropertyChanged(nameof(MonthlyCheapestFaresFooterText));
            }
        }
        public string DepartureAirportCode
        {
            get => departureAirportCode;
            set
            {
                departureAirportCode = value;
                SetPropertyChanged(nameof(DepartureAirportCode));
            }
        }

        public string MonthlyCheapestFaresTitle
        {
            get => monthlyCheapestFaresTitle;
            set
            {
                monthlyCheapestFaresTitle = value;
                SetPropertyChanged(nameof(MonthlyCheapestFaresTitle));
            }
        }

        public string MonthlyCheapestFaresLabel
        {
            get => monthlyCheapestFaresLabel;
            set
            {
                monthlyCheapestFaresLabel = value;
                SetPropertyChanged(nameof(MonthlyCheapestFaresLabel));
            }
        }

        public string DestinationAirport
        {
            get => _destination;
            set
            {
                _destination = value;
                SetPropertyChanged(nameof(DestinationAirport));
            }
        }

        public string DeparureAirport
        {
            get => deparureAirport;
            set
            {
                deparureAirport = value;
                SetPropertyChanged(nameof(DeparureAirport));
            }
        }

        public ObservableCollection<CheapestFareMonthly> MonthlyCheapestFaresList
        {
            get => _cheapestFareMonthly;
            set
            {
                _cheapestFareMonthly = value;
                SetPropertyChanged(nameof(MonthlyCheapestFaresList));
            }
        }

        public bool NoCheapestFaresFound
        {
            get => noCheapestFaresFound;
            set
            {
                noCheapestFaresFound = value;
                SetPropertyChanged(nameof(NoCheapestFaresFound));
            }
        }

        public string NoCheapestFaresMessage
        {
            get => _noCheapestFaresMessage;
            set
            {
                _noCheapestFaresMessage = value;
                SetPropertyChanged(nameof(NoCheapestFaresMessage));
            }
        }

        /// <summary>
        /// Plain auto-property with no SetPropertyChanged call, so bindings are not told when it
        /// changes.
        /// </summary>
        public bool IsViewModelInitialized { get; set; }

        public CheapestFaresInMonthViewModel()
        {
            // Goes through the property setter, so the footer binding gets a change notification.
            MonthlyCheapestFaresFooterText = Resources.Thedisplayedpricesareforoneadultpassengerandupdatedevery24hours;
            ICheapestFaresApiService apiService = new CheapestFaresApiService(null);
            cheapestFares = new CheapestFaresService(apiService);


            // The command parameter is a month key, matched against CheapestFareMonthly.Month in
            // OnMonthlyCheapestFares_Selected.
            OnMonthlyCheapestFaresSelectedCommand = new Command<string>(async (selectedDestinationDate) =>
            {
                await OnMonthlyCheapestFares_Selected(selectedDestinationDate);
            });
            OnCloseButtonClickedCommand = new Command(() =>
            {
                CloseButton_Clicked();
            });
            FilterClikedCommand = new Command(async () =>
            {
                await FilterCommandSelected();
            });
        }
        /// <summary>
        /// Set once in the constructor and never reassigned, so these properties raise no change
        /// notification.
        /// </summary>
        public ICommand OnMonthlyCheapestFaresSelectedCommand { private set; get; }
        public ICommand OnCloseButtonClickedCommand { private set; get; }
        public ICommand FilterClikedCommand { private set; get; }
        private async Task FilterCommandSelected()
        {
            await PageService.GetPageServiceInstance.OnPushAsync(
                new FiltersPage(DestinationAirport, DeparureAirport, false));


        }
        private async void CloseButton_Clicked()
        {
           
            // The alert offers Yes and No. Only a true result pops the navigation stack back to
            // its root; otherwise the page stays open.
            var result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YouWillBeRedirectedToHomePage, Resources.Yes, Resources.No);
            if (result)
            {
                   await PageService.GetPageServiceInstance.OnPopToRoot();
            }
             
        }


        public async Task LoadMonthlyCheapestFaresList()
        {
            try
            {
                // Connectivity is checked first, so an offline user gets a network message and
                // returns before any HUD appears.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                // Returns early while the view model is marked busy, so loads do not overlap.
                if (IsBusy)
                    return;

                // The HUD is disposed when the using block ends. Resetting NoCheapestFaresFound to
                // false hides the empty-state view.
                using (var hud = new HUD ())
                    {                        
                        NoCheapestFaresFound = false;
                      
                    }
            }
            catch (Exception ex)
            {
                // The exception is logged under the type's name and swallowed, so an awaiting
                // caller sees the task complete normally.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        private async Task OnMonthlyCheapestFares_Selected(string selectedMonth)
        {
            try
            {
                // Example: "March" selects the first item whose Month equals "March" and copies
                // its CheapestFareDailyList into a List. Each ?. yields null if the collection,
                // the matching month or its daily list is missing. "is var" always matches, so the
                // null check alone decides. An empty daily list still opens the page.
                if (MonthlyCheapestFaresList?.Where(item => item.Month == selectedMonth)
                            .FirstOrDefault()?.CheapestFareDailyList?.ToList() is var dailyCheapestFaresList
                        && dailyCheapestFaresList != null)
                {
                    await PageService.GetPageServiceInstance.OnPushAsync(
                        new CheapestFaresDailyPage(dailyCheapestFaresList,
                        DestinationAirport, DeparureAirport, DepartureAirportCode));
                    return;
                }
                // Reached when the lookup produced null, meaning there is no matching month or it
                // has no daily list.
                AppUserFreindlyMessage.NullValueMessage();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
