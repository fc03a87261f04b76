/*
 * Turns an activity response into at most five display rows for a recent-activity list, and drives
 * the view's loading and empty-state flags. The constructor creates an empty collection and starts
 * in the loading state. LoadRecentActivityAsync then fills RecentActivityList, sizes the list
 * through RecentActivityHeight and clears the loading flag. Date text follows the
 * Ethiopian-calendar setting at the time of the call. Exceptions are logged together with
 * UserLoginResponse instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using static DallaVex.Booking.LandingPageViewModel;
namespace DallaVex.Booking
{
    public class RecentActivityViewModel : BaseViewModel
    {
        ISelroRiaService _iSelroRiaService;

        bool loadingRecentActivities;
        bool noRecentActivity;
        bool noRecentActivityFound;
        int recentActivityHeight;
        System.Collections.ObjectModel.ObservableCollection<RecentActivity> recentActivityList;

        public bool LoadingRecentActivities
        {
            set { SetPropertyChanged(ref loadingRecentActivities, value); }
            get { return loadingRecentActivities; }
        }

        public bool NoRecentActivity
        {
            get { return noRecentActivity; }
            set { SetPropertyChanged(ref noRecentActivity, value); }
        }

        public bool NoRecentActivityFound
        {
            get { return noRecentActivityFound; }
            // Unlike the other properties, this assigns the field directly and then calls
            // SetPropertyChanged by name.
            set
            {
                noRecentActivityFound = value;
                SetPropertyChanged(nameof(NoRecentActivityFound));
            }
        }

        /// <summary>
        /// The caller sets this; here it is only passed as context to the error log in
        /// LoadRecentActivityAsync.
        /// </summary>
        public UserLoginRes UserLoginResponse { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<LandingPageViewModel.RecentActivity> RecentActivityList
        {
            set { SetPropertyChanged(ref recentActivityList, value); }
            get { return recentActivityList; }
        }

        /// <summary>
        /// The list view's height, at 50 per row held in RecentActivityList.
        /// </summary>
        public int RecentActivityHeight
        {
            set { SetPropertyChanged(ref recentActivityHeight, value); }
            get { return recentActivityHeight; }
        }
        public RecentActivityViewModel()
        {
            _iSelroRiaService = new SelroRiaService(new ApiSelroRiaService());
            this.RecentActivityList = new System.Collections.ObjectModel.ObservableCollection<RecentActivity>();
            // Starts in the loading state. Only LoadRecentActivityAsync clears it, and only when
            // no exception occurs before that point.
            this.LoadingRecentActivities = true;
            if (this.NoRecentActivity)
            {
                this.NoRecentActivity = false;
            }

            if (this.NoRecentActivityFound)
            {
                this.NoRecentActivityFound = false;
            }
        }

        /// <summary>
        /// Runs without awaiting anything, inside a HUD scope that is disposed at the end. Rows are
        /// appended to RecentActivityList without clearing it, so a second call adds to the earlier
        /// rows.
        /// </summary>
        public async Task LoadRecentActivityAsync(DallaVex.Shared.ActivityRes activityRes)
        {
            DallaVex.Shared.EthiopianCalendarFormatter formatter = new DallaVex.Shared.EthiopianCalendarFormatter();
            using (new HUD())
            {
                try
                {
                    var recentActivity = activityRes;
                    if (recentActivity?.Activities?.Count > 0)
                    {
                        List<DallaVex.Shared.ActivitySelroRia> recentActivityList = new List<DallaVex.Shared.ActivitySelroRia>();
                        // With more than five activities, the list is sorted by actSeqField
                        // descending and the first five are kept; sequences 1 to 8 give 8, 7, 6,
                        // 5, 4. Five or fewer keep their incoming order, unsorted.
                        if (recentActivity.Activities.Count > 5)
                        {
                            recentActivityList = recentActivity.Activities.OrderByDescending(x => x.actSeqField).ToList();
                            recentActivityList = recentActivityList.Take(5).ToList();
                        }
                        else
                        {
                            recentActivityList = recentActivity.Activities;
                        }
                        if (recentActivityList?.Count > 0)
                        {
                            foreach (var item in recentActivityList)
                            {
                                // Null entries are skipped, so the row count can be lower than the
                                // input count.
                                if (item != null)
                                {
                                    // The default text is the definition, " On ", then the date as
                                    // dd MMM yyyy HH:mm in invariant culture.
                                    string date = ($"{item.definitionField} On { item.activityDateField.ToString("dd MMM yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture)}");
                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar == true)
                                    {
                                        // When the setting is on, the Ethiopian-calendar numeric
                                        // short form replaces the default text.
                                        string dat = ($"{item.definitionField} On { formatter.FormatDateTime(item.activityDateField, item.activityDateField.Hour, item.activityDateField.Minute, Shared.EthiopianCalendarFormat.NumericShort).DateTime}");
                                        date = dat;
                                    }
                                    RecentActivityList.Add(new RecentActivity() { ActivitySequence = item.actSeqField, Name = item.definitionField, Description = $"{date}", AwardedMile = item.awardPointsField });
                                }
                            }
                            // The height covers every row in the collection, not just this call's
                            // rows; 3 rows give 150.
                            RecentActivityHeight = RecentActivityList.Count * 50;
                        }
                    }
                    else
                    {
                        // A null response, null list or empty list shows a toast and leaves the
                        // collection as it is.
                        Resources.NoRecentActivityFound.ToToast();
                    }

                    LoadingRecentActivities = false;
                    // The flags follow the collection count, not the response. An empty collection
                    // sets NoRecentActivity true and NoRecentActivityFound false; any row sets the
                    // reverse.
                    if (RecentActivityList.Count < 1)
                    {
                        this.NoRecentActivityFound = false;
                        this.NoRecentActivity = true;
                    }
                    else
                    {
                        this.NoRecentActivityFound = true;
                        this.NoRecentActivity = false;
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged and swallowed. The flags keep their previous values,
                    // so LoadingRecentActivities can stay true.
                    Utility.ErrorLog(e, this.GetType().FullName + "." + this.GetType().Name, UserLoginResponse);
                }
            }
        }
    }
}
