/*
 * Shows the user's saved flight-status tracking list and opens a detail page for a tapped entry.
 * Each time the page appears it syncs the saved entries when a network connection exists, or
 * prepares them from what is already held when offline. A tap re-fetches status by route or by
 * flight number, picks the yesterday, today or tomorrow response whose date matches the tapped
 * entry, and has the view model build detail items from it. It then picks the entries that belong
 * together from the view model's by-flight-number or by-route list and pushes them to the detail
 * page. Exceptions are caught and logged with this page's type name instead of being rethrown.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.FlightStatus
{

    public partial class FlightStatusTrackingPage : FlightStatusTrackingPageXaml
    {
        /// <summary>
        /// On iOS the tab icon and bar text colour are set before InitializeComponent; a failure is
        /// only logged, so the page can still be returned half built.
        /// </summary>
        public FlightStatusTrackingPage()
        {
            try
            {
                if (Device.RuntimePlatform.Equals("iOS"))
                {
                    IconImageSource = "flight.png";
                    BarTextColor = Color.White;
                }
                InitializeComponent();
            }
            catch (Exception ex)
            {
                ex.ErrorLog(this.GetType().FullName);
            }
        }

        /// <summary>
        /// Runs on every appearance, including when returning from the detail page, so the list is
        /// re-synced each time; being async void, its exceptions surface only in this catch.
        /// </summary>
        protected async override void OnAppearing()
        {
            try
            {
                // The connectivity state picks the data source: a sync when online, local
                // preparation when offline.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    ViewModel.IsRefreshing = true;
                    await ViewModel.SyncSavedFlightStatusTracking(false);
                    ViewModel.IsRefreshing = false;
                }
                else
                {
                    ViewModel.IsRefreshing = true;
                    await ViewModel.PrepareFlightStatusTracking();
                    ViewModel.IsRefreshing = false;
                }



                ViewModel.IsRefreshing = false;
            }
            catch (Exception ex)
            {
                ex.ErrorLog(this.GetType().FullName);
            }
        }

        /// <summary>
        /// Handles a tap on a list row. The order matters: fetch fresh status, build detail items,
        /// select related entries, clear the selection, then navigate.
        /// </summary>
        private async void FlightStatusSummeryOnTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Without a connection the user sees the network error message and nothing else
                // runs.
                if(!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    DallaVex.Shared.AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                BulkFlightStatusResponse bulkFlightStatusResponse = default(BulkFlightStatusResponse);
                FinalFlightStatusByRouteResponse finalFlightStatusByRouteResponse = default(FinalFlightStatusByRouteResponse);
                string YesterDayDate = string.Empty;
                string SelectdTappedFlightDate = string.Empty;
                string TomorrowFlightDate = string.Empty;

                var viewModel = new FlightStatusTrackingViewModel();
                var formatter = new EthiopianCalendarFormatter();
           
                // The tapped item is read from the bound TrackingListItem, not from the event
                // arguments.
                ViewModel.SelectedFlightStatus = ViewModel.TrackingListItem;
                var dataList = sender as ListView;
                // Clears the list's selected row so the highlight does not stay after the tap.
                dataList.SelectedItem = null;
                ObservableCollection<FlightDetailViewModel> results = new ObservableCollection<FlightDetailViewModel>();

                if (ViewModel.SelectedFlightStatus != null)
                {
                    // Disposing the HUD at the end of this block keeps the busy indicator up only
                    // during the fetch and detail building, not during selection or navigation.
                    using (var dialog = new HUD())
                    {
                        // The comparison is exact and case-sensitive; any other SearchType,
                        // including null, takes the flight-number path.
                        if (ViewModel.SelectedFlightStatus?.SearchType == "Route")
                        {
                            finalFlightStatusByRouteResponse = await ViewModel.FetchFlightStatusByRoute(ViewModel.SelectedFlightStatus.origin, ViewModel.SelectedFlightStatus.destination);
                            // The date comes from the first segment of the first route response; a
                            // null anywhere in the chain gives a null date.
                            SelectdTappedFlightDate = finalFlightStatusByRouteResponse?.TodayFlightStatusResponse?.RouteFlightStatusResponses?.FirstOrDefault()?.SegmentFlightStatusResponses?.FirstOrDefault()?.date;
                            TomorrowFlightDate = finalFlightStatusByRouteResponse?.TomorrowFlightStatusResponse?.RouteFlightStatusResponses?.FirstOrDefault()?.SegmentFlightStatusResponses?.FirstOrDefault()?.date;
                        }
                        else
                        {
                            bulkFlightStatusResponse = await ViewModel.FetchFlightStatusByFlightNumber(ViewModel.SelectedFlightStatus?.FlightNumber);
                            YesterDayDate = bulkFlightStatusResponse?.YesterdayFlightStatusResponse?.date;
                            SelectdTappedFlightDate = bulkFlightStatusResponse?.TodayFlightStatusResponse?.date;
                            TomorrowFlightDate = bulkFlightStatusResponse?.TomorrowFlightStatusResponse?.date;
                        }

                        // Only one of the two responses is assigned by the branch above, so at
                        // most one of these blocks runs. StatusAPI must equal the enum name
                        // "Success", ignoring case.
                        if (bulkFlightStatusResponse != null && string.Equals(bulkFlightStatusResponse?.StatusAPI, OperationStatus.Success.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            // Dates are tried in the order yesterday, today, tomorrow and the
                            // first match wins; with no match, results stays an empty collection.
                            // Comparison is by plain string equality, so a null fetched date
                            // matches a null FlightDateUtc.
                            if (YesterDayDate == ViewModel.SelectedFlightStatus?.FlightDateUtc)
                            {
                                results = await ViewModel.InitilalizeFlightStatusViewModelAsync(bulkFlightStatusResponse?.YesterdayFlightStatusResponse, null);
                            }
                            else if (SelectdTappedFlightDate == ViewModel.SelectedFlightStatus?.FlightDateUtc)
                            {
                                results = await ViewModel.InitilalizeFlightStatusViewModelAsync(bulkFlightStatusResponse?.TodayFlightStatusResponse, null);
                            }
                            else if (TomorrowFlightDate == ViewModel.SelectedFlightStatus?.FlightDateUtc)
                            {
                                results = await ViewModel.InitilalizeFlightStatusViewModelAsync(bulkFlightStatusResponse?.TomorrowFlightStatusResponse, null);
                            }
                        }
                        else if (finalFlightStatusByRouteResponse != null && string.Equals(finalFlightStatusByRouteResponse?.StatusAPI, OperationStatus.Success.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            // The route response has no yesterday entry, so only today and
                            // tomorrow are checked.
                            if (SelectdTappedFlightDate == ViewModel.SelectedFlightStatus?.FlightDateUtc)
                            {
                                results = await ViewModel.InitilalizeFlightStatusViewModelAsync(null, finalFlightStatusByRouteResponse?.TodayFlightStatusResponse);
                            }
                            else if (TomorrowFlightDate == ViewModel.SelectedFlightStatus?.FlightDateUtc)
                            {
                                results = await ViewModel.InitilalizeFlightStatusViewModelAsync(null, finalFlightStatusByRouteResponse?.TomorrowFlightStatusResponse);
                            }
                        }
                    }
                      
                    // The by-flight-number list is checked first; when it has entries, the
                    // by-route list is ignored.
                    if (ViewModel.FlightDetailViewModelListByFlightNumber != null && ViewModel.FlightDetailViewModelListByFlightNumber.Count > 0)
                    {
                        var result = new ObservableCollection<FlightDetailViewModel>();

                        // Finds the group id of the first entry whose flight number, origin, UTC
                        // date and scheduled origin time all match the tapped item; with no match,
                        // FirstOrDefault yields the default value, which is then used as the
                        // filter below.
                        var groupID = ViewModel.FlightDetailViewModelListByFlightNumber?.Where(FS => FS?.flightNumber == ViewModel.SelectedFlightStatus?.FlightNumber && FS?.origin == ViewModel.SelectedFlightStatus?.origin && FS?.FlightDateUtc == ViewModel.SelectedFlightStatus?.FlightDateUtc && FS?.OriginScheduleTime == ViewModel.SelectedFlightStatus?.OriginScheduleTime)?.Select(FS => FS.flightGroupId)?.FirstOrDefault();

                        var FlightDetailList = ViewModel.FlightDetailViewModelListByFlightNumber?.Where(FD => FD?.flightGroupId == groupID)?.ToList();

                        // Fallback when no entry shares the group id: match on the digits of the
                        // flight number plus the UTC date. For example, "ET 302" and "ET302" both
                        // reduce to "302". The inner if is the body of the outer one.
                        if(FlightDetailList?.Count <= 0)
                        {
                            foreach (var item in ViewModel.FlightDetailViewModelListByFlightNumber)
                            {
                                if(string.Join("", item?.flightNumber?.ToCharArray().Where(char.IsDigit)) == string.Join("", ViewModel.SelectedFlightStatus?.FlightNumber?.ToCharArray().Where(char.IsDigit)))
                                if (item?.FlightDateUtc == ViewModel.SelectedFlightStatus?.FlightDateUtc)
                                {
                                    FlightDetailList.Add(item);
                                }
                            }
                        }

                        // Cleared before navigation; later steps use only the local lists.
                        ViewModel.SelectedFlightStatus = null;

                        if (FlightDetailList?.Count > 0)
                        {
                            foreach (var item in FlightDetailList)
                            {
                                // The language setting stores the enum member's name. Under Arabic
                                // (Saudi Arabia) each item's plane icon is turned by -90;
                                // otherwise the rotation is left as it was.
                                if (Settings.Current.Language == System.Enum.GetName(typeof(Language), ((int)Language.ArabicSaudiArabia)))
                                    item.PlanIconRotation = -90;

                                result.Add(item);
                            }

                            // Passes both the selected entries and the items freshly built from
                            // the fetched response to the view model.
                            await ViewModel.UpdateSelectedFlightStatusAsync(FlightDetailList, results);

                            if(result?.Count > 0)
                            {
                                // The detail page gets a new collection holding the same items as
                                // result.
                                await NavigationService.PushAsync(Navigation, new FlightStatusResultDetailNew(new ObservableCollection<FlightDetailViewModel>(result)), true);
                            }
                        }

                        result = null;
                    }
                    else if (ViewModel.FlightDetailViewModelListsByRoute != null && ViewModel.FlightDetailViewModelListsByRoute.Count > 0)
                    {
                        var result = new ObservableCollection<FlightDetailViewModel>();

                        // Same selection as the flight-number path, but without comparing flight
                        // numbers.
                        var groupID = ViewModel.FlightDetailViewModelListsByRoute?.Where(FS => FS?.origin == ViewModel.SelectedFlightStatus?.origin && FS?.FlightDateUtc == ViewModel.SelectedFlightStatus?.FlightDateUtc && FS?.OriginScheduleTime == ViewModel.SelectedFlightStatus?.OriginScheduleTime)?.Select(FS => FS.flightGroupId)?.FirstOrDefault();

                        var FlightDetailList = ViewModel.FlightDetailViewModelListsByRoute?.Where(FD => FD.flightGroupId == groupID)?.ToList();

      

                        // Fallback for routes adds every by-route entry, with no date or number
                        // filter.
                        if (FlightDetailList?.Count <= 0)
                        {
                            foreach (var item in ViewModel.FlightDetailViewModelListsByRoute)
                            {
                                FlightDetailList.Add(item);
                            }
                        }
                           

                        ViewModel.SelectedFlightStatus = null;

                        if (FlightDetailList?.Count > 0)
                        {
                            foreach (var item in FlightDetailList)
                            {
                                if (Settings.Current.Language == System.Enum.GetName(typeof(Language), ((int)Language.ArabicSaudiArabia)))
                                    item.PlanIconRotation = -90;

                                result.Add(item);
                            }

                            await ViewModel.UpdateSelectedFlightStatusAsync(FlightDetailList, results);

                            if (result?.Count > 0)
                            {
                                await NavigationService.PushAsync(Navigation, new FlightStatusResultDetailNew(new ObservableCollection<FlightDetailViewModel>(result)), true);
                            }
                        }

                        result = null;
                    }

                    bulkFlightStatusResponse = null;
                    finalFlightStatusByRouteResponse = null;
                    YesterDayDate = null;
                    results = null;

                }

            }
            catch (Exception ex)
            {
                // Failures are only logged; the user gets no message and no navigation happens.
                ex.ErrorLog(this.GetType().FullName);
            }
        }


    }
}
