/*
 * Builds the list of previously tracked bags from the local bag tracking cache. Initialize loads
 * the cached responses and re-queries the service for each entry saved under a different app
 * language. It then reloads the cache and turns each entry that has a route into a row view model
 * with tag, flight, dates, route and last status text. Selecting a row opens a detail page for the
 * cached response with the same bag tag number. Deleting a row asks for confirmation, removes the
 * matching cached response and runs Initialize again to rebuild the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DallaVex.Shared;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using Fusillade;

namespace DallaVex
{
    public class RecentBagTrackingViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Raw cached responses. Rows are matched back to these by bag tag number for selection and
        /// deletion.
        /// </summary>
        private List<BagTrackResponse> _savedTrackingList;
        /// <summary>
        /// Starts true and is set false once the reloaded cache has entries. It returns to true
        /// only when the first cache read in Initialize finds nothing.
        /// </summary>
        private bool _recentTrackingFound;
        /// <summary>
        /// Collection bound to the list. It is replaced wholesale rather than edited, and only when
        /// rows were built or the cache was empty.
        /// </summary>
        private ObservableCollection<BagTrackingStatusViewModel> _bagTrackingStatusList;
        /// <summary>
        /// Working list filled by Initialize before it is copied into BagTrackingStatusList.
        /// </summary>
        private List<BagTrackingStatusViewModel> _recentTrackingList;
        private BagTrackingStatusViewModel _selectedItem;

        #endregion Fields

        #region Properties

        public List<BagTrackResponse> SavedTrackingList
        {
            get
            {
                return _savedTrackingList;
            }

            set
            {
                _savedTrackingList = value;
                SetPropertyChanged(nameof(SavedTrackingList));
            }
        }

        public ObservableCollection<BagTrackingStatusViewModel> BagTrackingStatusList
        {
            get
            {
                return _bagTrackingStatusList;
            }

            set
            {
                _bagTrackingStatusList = value;
                SetPropertyChanged(nameof(BagTrackingStatusList));
            }
        }

        public List<BagTrackingStatusViewModel> RecentTrackingList
        {
            get
            {
                return _recentTrackingList;
            }

            set
            {
                _recentTrackingList = value;
                SetPropertyChanged(nameof(RecentTrackingList));
            }
        }

        public bool RecentTrackingFound
        {
            get
            {
                return _recentTrackingFound;
            }

            set
            {
                _recentTrackingFound = value;
                SetPropertyChanged(nameof(RecentTrackingFound));
            }
        }

        public BagTrackingStatusViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }

            set
            {
                _selectedItem = value;
                SetPropertyChanged(nameof(SelectedItem));
            }
        }

        public ICommand BagTrackingSummaryCommand { get; private set; }
        public ICommand ItemSelectedCommand { get; private set; }
        public ICommand DeleteItemCommand { get; private set; }

        #endregion Properties

        #region Constructor

        public RecentBagTrackingViewModel()
        {
            // Selection reads SelectedItem rather than a command parameter, so SelectedItem has to
            // be set before this command runs.
            ItemSelectedCommand = new Command(async () => await BagTrackingItemSelected());
            // Delete receives the row to remove as its command parameter.
            DeleteItemCommand = new Command<BagTrackingStatusViewModel>(async (BagTrackingStatusViewModel SelectedTracking) => await DeleteSelectedItem_Clicked(SelectedTracking));
            RecentTrackingFound = true;
        }

        #endregion Constructors
        #region Methods

        /// <summary>
        /// Nothing changes unless the user confirms. The first cached response whose bag tag number
        /// equals the row's is removed, so with duplicate tags only one entry goes per delete. The
        /// list is reloaded only when the cache reports success.
        /// </summary>
        private async Task DeleteSelectedItem_Clicked(BagTrackingStatusViewModel SelectedTracking)
        {
            try
            {
                var deleteConfirmed = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.AreYouSureYouWantToDeleteThisFlight, Resources.Yes, Resources.No);

                if (deleteConfirmed)
                {
                    var cache = new BagTrackingCache();
                    var Delete = SavedTrackingList.Where(x => x.currentBagStatus?.bagDetails?.bagTagNumber == SelectedTracking?.BagTagNumber).FirstOrDefault();
                    var status = await cache.DeletedSavedBagTrackingAsync(Delete);
                    if (status)
                    {
                        await Initialize();
                    }
                }

            }
            catch (Exception excp)
            {
                Utility.ErrorLog(excp, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Opens the detail page with the first cached response whose bag tag number matches the
        /// selected row's.
        /// </summary>
        private async Task BagTrackingItemSelected()
        {
            try
            {
                var detail = SavedTrackingList.Where(x => x.currentBagStatus?.bagDetails?.bagTagNumber == SelectedItem?.BagTagNumber).FirstOrDefault();

                await PageService.GetPageServiceInstance
                                    .OnPushAsync(new BagTrackingStatusDetail(detail));
            }
            catch (Exception excp)
            {
                Utility.ErrorLog(excp, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

       
        /// <summary>
        /// Rebuilds everything from the cache under a HUD that is disposed when the block ends.
        /// </summary>
        public async Task Initialize()
        {
            try
            {
                using (HUD HUD = new HUD())
                {
                    var cache = new BagTrackingCache();
                    SavedTrackingList = await cache.GetSavedBagTrackingAsync();

                    var item = new BagTrackingStatusViewModel();
                    RecentTrackingList = new List<BagTrackingStatusViewModel>();

                    // Start of Update retreived item
                    List<BagTrackResponse> baglist = new List<BagTrackResponse>();

                    var apiService = new BagTrackingService(new ApiBagTrackingService(null));

                    // Only entries saved under a different language code that still carry their
                    // original request are collected for a refresh.
                    if (SavedTrackingList != null && SavedTrackingList.Count > 0)
                    {
                        foreach (var trip in SavedTrackingList)
                        {
                            if (trip?.Savedlanguage != Settings.Current.LanguageCode)
                            {
                                if (trip?.BagTrackingReqest != null)
                                {
                                    baglist.Add(trip);
                                }
                            }
                        }
                        // Refresh failures are swallowed so the list is still built from whatever
                        // the cache holds. An exception ends the loop, so the remaining entries
                        // are not refreshed.
                        try
                        {
                            if (baglist != null && baglist.Count > 0)
                            {
                                foreach (var bag in baglist)
                                {
                                   
                                        var BagTrackingRes = await apiService.GetBagTracking(Priority.UserInitiated, bag?.BagTrackingReqest, "Bearer OAUTH-TOKEN");
                                        if (BagTrackingRes != null && BagTrackingRes?.currentBagStatus != null)
                                        {
                                            BagTrackingRes.Savedlanguage = Settings.Current.LanguageCode;
                                            BagTrackingRes.BagTrackingReqest = bag?.BagTrackingReqest;
                                            // Saved again with the current language code, so the
                                            // next Initialize skips it unless the language changes
                                            // again.
                                            await cache.SaveBagTrackingAsync(BagTrackingRes);
                                        }
                                    
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                        //End of Update retreived Item

                        SavedTrackingList = new List<BagTrackResponse>();

                        // Read again so the rows reflect the refreshed responses.
                        SavedTrackingList = await cache.GetSavedBagTrackingAsync();
                        if (SavedTrackingList != null && SavedTrackingList.Count > 0)
                        {
                            RecentTrackingFound = false;

                            foreach (var res in SavedTrackingList)
                            {
                                // Entries whose route is null or empty are skipped.
                                if (res != null && res.route?.Count > 0)
                                {
                                    var bagStatus = res?.route;

                                    item = new BagTrackingStatusViewModel();
                                    // Each row field is read from currentBagStatus, and is null
                                    // wherever a level is missing.
                                    item.BagTagNumber = res?.currentBagStatus?.bagDetails?.bagTagNumber;
                                    item.FlightNumber = res?.currentBagStatus?.outBound?.flightNumber;
                                    // Convert.ToDateTime returns DateTime.MinValue for a null
                                    // string, so a missing timestamp shows as that date. An
                                    // unparsable timestamp throws to the outer catch, which ends
                                    // the whole build.
                                    item.StatusUpdateDate = Convert.ToDateTime(res?.currentBagStatus?.bagDetails?.latestStatusTimestamp).ToString("ddd, dd MMM yyyy HH:mm", Resources.Culture);
                                    item.OutboundStatusDesc = res?.currentBagStatus?.bagDetails?.outboundStatusDesc;
                                    item.Station = res?.currentBagStatus?.station;
                                    // Unlike the status date, a missing departure date gives null
                                    // rather than a converted value.
                                    item.ScheduledDepartureDate = res?.currentBagStatus?.outBound?.scheduledDepartureDate == null ? null : Convert.ToDateTime(res?.currentBagStatus?.outBound?.scheduledDepartureDate).ToString("ddd, dd MMM yyyy", Resources.Culture);
                                    // Entries with an empty route were skipped above, so this
                                    // always produces the first station, a dash, then the last
                                    // station, for example "AAA - BBB".
                                    item.Route = bagStatus?.Count > 0 ? bagStatus?.FirstOrDefault()?.station + " - " + bagStatus?.LastOrDefault()?.station : bagStatus?.FirstOrDefault()?.station + " - " + bagStatus?.LastOrDefault()?.outBound?.destination;
                                    // Origin comes from the last route entry and destination from
                                    // the first. Each falls back to that entry's station when it
                                    // has no inbound or outbound leg.
                                    item.Origin = bagStatus?.LastOrDefault()?.inBound == null ? bagStatus?.LastOrDefault()?.station : bagStatus?.LastOrDefault()?.inBound?.origin;
                                    item.Destination = bagStatus?.FirstOrDefault()?.outBound == null ? bagStatus?.FirstOrDefault()?.station : bagStatus?.FirstOrDefault()?.outBound?.destination;
                                    var outboundDesc = "";
                                    var inboundDesc = "";
                                    // Walks the route in order and stops at the first non-empty
                                    // status text. At each entry the outbound text is tried before
                                    // the inbound one, so at most one of the two variables ends up
                                    // set.
                                    for (int i = 0; i < bagStatus?.Count; i++)
                                    {
                                        if (bagStatus?[i]?.outBound != null)
                                        {
                                            if (bagStatus?[i]?.outBound?.outboundStatusDesc != null && bagStatus?[i]?.outBound?.outboundStatusDesc != "")
                                            {                                        
                                                outboundDesc = bagStatus?[i]?.outBound?.outboundStatusDesc;
                                                break;
                                            }
                                        }
                                        if(bagStatus?[i]?.inBound != null)
                                        {
                                            if (bagStatus?[i]?.inBound?.inboundStatusDesc != null && bagStatus?[i]?.inBound?.inboundStatusDesc != "")
                                            {                                          
                                                inboundDesc = bagStatus?[i]?.inBound?.inboundStatusDesc;
                                                break;
                                            }
                                        }                                                                    
                                    }
                                    // Outbound text wins when found. When the route gave neither,
                                    // the current status is used: outbound when an outbound leg
                                    // exists, otherwise inbound.
                                    item.LastBagSatus = !string.IsNullOrEmpty(outboundDesc) ? outboundDesc : inboundDesc;
                                    if (string.IsNullOrEmpty(item.LastBagSatus))
                                        item.LastBagSatus = res?.currentBagStatus?.outBound == null ? res?.currentBagStatus?.inBound?.inboundStatusDesc : res?.currentBagStatus?.outBound?.outboundStatusDesc;
                                    // Rotates the plane icon by -90 when the language setting
                                    // names the am member of Language, and by 0 otherwise.
                                    item.PlanIconRotation = Settings.Current.Language == Enum.GetName(typeof(Language), Language.am) ? -90 : 0;
                                    RecentTrackingList.Add(item);
                                }
                            }
                        }

                        // When no entry produced a row, the previously bound collection is left as
                        // it was.
                        if (RecentTrackingList != null && RecentTrackingList.Count > 0)
                        {
                            BagTrackingStatusList = new ObservableCollection<BagTrackingStatusViewModel>(RecentTrackingList);
                        }
                    }
                    else
                    {
                        // Reached only when the first cache read returns null or an empty list,
                        // before any refresh.
                        RecentTrackingFound = true;
                        BagTrackingStatusList = new ObservableCollection<BagTrackingStatusViewModel>();

                    }


                }
            }
            catch (Exception excp)
            {
                Utility.ErrorLog(excp, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
        #endregion Methods
    }
}
