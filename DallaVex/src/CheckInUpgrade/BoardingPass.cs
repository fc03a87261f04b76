/*
 * Holds one passenger's boarding pass details and keeps the device's list of saved passes in
 * Akavache's LocalMachine cache under a single localized key. GetBoardingPassesAsync reads that
 * list. SaveBoardingPassAsync merges new passes into it and writes it back. Both go through
 * GetOrCreateObject with a one-year expiry. Both methods log failures and do not rethrow, so
 * callers get an empty list or a silent no-op instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akavache;
using DallaVex.Shared;
using System.Linq;
using System.Reactive.Linq;

namespace DallaVex.CheckInUpgrade
{
    public class BoardingPass : BaseViewModel, IBoardingPass
    {
        public int Id { get; set; }
        public string PassengerId { get; set; }

        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        public bool IsSelroRiaMember { get; set; }
        public string TierStatus { get; set; }

        public string FlyerId { get; set; }
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }

        public string FlightNumber { get; set; }
        public string DepartureTime { get; set; }
        public string ArrivaleTime { get; set; }
        public string BoardingTime { get; set; }
        public string BoardingDate { get; set; }
        public DateTime BoardingDateTime { get; set; }

        public string Gate { get; set; }
        public string Terminal { get; set; }
        public string Zone { get; set; }
        public string SeatNumber { get; set; }
        public string BookingClass { get; set; }
        public string Image { get; set; }
        public string BarCode { get; set; }

        public byte[] ImageByteArray { get; set; }

        public string PNR { get; set; }

        public DateTime StoredDateTime { get; set; }
        public string FrequentFlyerNumber { get; set; }
        public string TierLevel { get; set; }
        public bool HasFrequentFlyerDetial { get; set; }
        /// <summary>
        /// Set once when the object is constructed from the current screen width, e.g. a width of
        /// 375 gives 355; later changes to the setting do not update it.
        /// </summary>
        public double WidthRequset { get; set; } = (Settings.Current.ScreenWidth) - 20;
        public double PlanIconRotation { get; set; }

        bool isPriorityCheckIn;

        /// <summary>
        /// The only property here that raises a change notification, so bindings refresh when this
        /// flag is toggled.
        /// </summary>
        public bool IsPriorityCheckIn
        {

            get => isPriorityCheckIn;
            set => SetPropertyChanged(ref isPriorityCheckIn, value);
        }

        public DateTimeHrMinute DepartureDateTimeInfo { get; set; }
        public DateTimeHrMinute ArrivalDateTimeInfo { get; set; }
        public DateTimeHrMinute BoardingDateTimeInfo { get; set; }

        public BoardingPass()
        {

        }

        /// <summary>
        /// Returns the cached list when one exists; otherwise the factory stores an empty list
        /// under the key and clears the flag, so an empty list is returned.
        /// </summary>
        public async Task<List<BoardingPass>> GetBoardingPassesAsync()
        {
            try
            {
                bool hasBoardingCacheList = true;

                var list = await BlobCache.LocalMachine.GetOrCreateObject(Utility.GetLocalizedKey(Keys.BoardingPass),
                    () =>
                    {
                        hasBoardingCacheList = false;
                        return new List<BoardingPass>();
                    }, DateTimeOffset.Now.AddYears(1));

                // A null cached value and a missing entry both fall through to a new empty list,
                // so this method never returns null.
                if (hasBoardingCacheList && list != null)
                    return list;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }

            return new List<BoardingPass>();
        }

        /// <summary>
        /// Upserts the given passes into the cached list: a pass replaces a cached one with the
        /// same passenger id, PNR, origin, destination and departure time, and other cached passes
        /// are kept.
        /// </summary>
        public async Task SaveBoardingPassAsync(List<BoardingPass> boardingPassList)
        {
            try
            {
                var blobCache = BlobCache.LocalMachine;
                List<BoardingPass> myItineraryList = null;

                // A null or empty input leaves the cache untouched.
                if (boardingPassList != null && boardingPassList?.Count > 0)
                {
                    bool hasBoardingPassCacheList = true;

                    // When nothing is cached yet, the factory stores the incoming list as is and
                    // clears the flag, so the merge and rewrite below are skipped.
                    var list = await blobCache.GetOrCreateObject(Utility.GetLocalizedKey(Keys.BoardingPass),
                        () =>
                        {
                            hasBoardingPassCacheList = false;
                            return boardingPassList;
                        }, DateTimeOffset.Now.AddYears(1));

                    myItineraryList = list;

                    if (hasBoardingPassCacheList)
                    {
                        if (myItineraryList != null)
                        {
                            foreach (var newBoardingPass in boardingPassList)
                            {
                                // Only the first cached match is removed, and the new pass is
                                // appended at the end either way, so a replaced pass moves to the
                                // end of the list.
                                var oldBoardingPass = myItineraryList.FirstOrDefault(x =>
                                    x.PassengerId == newBoardingPass.PassengerId && x.PNR == newBoardingPass.PNR &&
                                    x.Origin == newBoardingPass.Origin && x.Destination == newBoardingPass.Destination
                                    && x.DepartureTime == newBoardingPass.DepartureTime);
                                if (oldBoardingPass != null)
                                    myItineraryList.Remove(oldBoardingPass);

                                myItineraryList.Add(newBoardingPass);
                            }
                        }

                        if (myItineraryList.Count == 0)
                            myItineraryList = boardingPassList;

                        // GetOrCreateObject does not overwrite an existing entry, so the key is
                        // invalidated first; the next call then finds nothing and stores the
                        // merged list with a fresh one-year expiry.
                        await blobCache.Invalidate(Utility.GetLocalizedKey(Keys.BoardingPass));
                        await blobCache.GetOrCreateObject(Utility.GetLocalizedKey(Keys.BoardingPass),
                            () =>
                            {
                                return myItineraryList;
                            }, DateTimeOffset.Now.AddYears(1));
                    }
                }
            }
            catch (Exception ex)
            {
                // The input list is passed to the error log along with the exception.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, boardingPassList);
            }
        }
    }
}
