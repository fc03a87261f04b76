using Akavache;
using Akavache.Sqlite3.Internal;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DallaVex.Shared
{
    public class MyReservationItinerary : IItinerary
    {
        #region Properties

        /// <summary>
        /// Id is marked as an auto-incrementing SQLite primary key and is not set by this class.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets PNR
        /// </summary>
        public string PNR { get; set; }

        /// <summary>
        /// Gets or sets BrandID
        /// </summary>
        public string BrandID { get; set; }

        /// <summary>
        /// Gets or sets BrandCategory
        /// </summary>
        public string BrandCategory { get; set; }

        /// <summary>
        /// Gets or sets FlightNumber
        /// </summary>
        public string FlightNumber { get; set; }

        /// <summary>
        /// Gets or sets ElapsedTime (Flight Duration)
        /// </summary>
        public string ElapsedTime { get; set; }

        /// <summary>
        /// Gets or sets total itnerary duration (from first departuretime to last arrivaltime) in minute
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// Gets or sets DateTime of departure (local time at the departure location)
        /// </summary>
        public string DepartureDateTime { get; set; }

        /// <summary>
        /// DepartureDateTime read as a date and time (MinValue when it does not parse); the trip
        /// summary matches legs to its segments with it.
        /// </summary>
        public DateTime IsoDepartureDateTimeTz => DateTime.TryParse(DepartureDateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out var departure) ? departure : DateTime.MinValue;

        /// <summary>
        /// Gets or sets DateTime of arrival (local time at the arrival location)
        /// </summary>
        public string ArrivalDateTime { get; set; }

        /// <summary>
        /// Gets or sets DepartureTime of this trip
        /// </summary>
        public string DepartureTime { get; set; }

        /// <summary>
        /// Gets or sets ArrivalTime of this trip
        /// </summary>
        public string ArrivalTime { get; set; }

        /// <summary>
        /// Gets or sets DepatureAirport
        /// </summary>
        public string DepatureAirport { get; set; }

        /// <summary>
        /// Gets or sets ArrivalAirport
        /// </summary>
        public string ArrivalAirport { get; set; }

        /// <summary>
        /// Gets or sets OperatingAirline
        /// </summary>
        public string OperatingAirline { get; set; }

        /// <summary>
        /// Gets or sets MarketingAirline
        /// </summary>
        public string MarketingAirline { get; set; }

        /// <summary>
        /// Gets or sets Stop quantity of certain leg
        /// </summary>
        public int StopQuantitiy
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets Equipment
        /// Aircraft Type
        /// </summary>
        public string Equipment { get; set; }

        /// <summary>
        /// Gets or sets RPH
        /// </summary>
        public string RPH { get; set; }

        /// <summary>
        /// Gets or sets ResBookingCode
        /// </summary>
        public string ResBookingCode { get; set; }

        /// <summary>
        /// Gets or sets Stop Airport of certain Itinerary leg
        /// </summary>
        public string StopAirports { get; set; }

        /// <summary>
        /// Gets or sets LayoverDuration
        /// </summary>
        public int LayoverDuration { get; set; }

        /// <summary>
        /// Gets or sets the DepartureTime of this trip
        /// </summary>
        public DateTimeHrMinute DepartureTimeHrMinute { get; set; }

        /// <summary>
        /// Gets or sets the ArrivalTime of this trip
        /// </summary>
        public DateTimeHrMinute ArrivalTimeHrMinute { get; set; }

        #endregion

        #region Constructor

        public MyReservationItinerary()
        { }
        #endregion

        #region Public Methods

        /// <summary>
        /// Method to Get users's itinerary in a list
        /// </summary>
        public async Task<List<MyReservationItinerary>> GetItinerariesAsync()
        {
            bool hasItineraryCacheList = true;
            // On a cache miss GetOrCreateObject stores the factory's empty list under the key for
            // a year, so later reads find an entry even before anything was saved.
            Func<List<MyReservationItinerary>> createItinerary = () =>
            {
                hasItineraryCacheList = false;
                return new List<MyReservationItinerary>();
            };
            List<MyReservationItinerary> itineraryList = await BlobCache.LocalMachine.GetOrCreateObject(Utility.GetLocalizedKey(Keys.Itinerary),
                 () => createItinerary(),
                 DateTime.UtcNow.AddYears(1));
            // The flag is cleared only when the factory ran, meaning nothing was cached under the
            // key. In that case a fresh empty list is returned rather than the one just stored.
            return hasItineraryCacheList && itineraryList != null ? itineraryList : new List<MyReservationItinerary>();
        }

        /// <summary>
        /// Method to Save Itinerary in a list
        /// </summary>
        /// <param name="MyReservationItineraryList"></param>
        /// <returns> Task<bool>  </returns>

        public async Task<bool> SaveItineraryAsync(List<MyReservationItinerary> MyReservationItineraryList)
        {
            DateTime DateImpacted = DateTime.UtcNow.AddDays(10);
            DateTime DepartureDateTime = DateTime.MinValue;

            // Only the first item's departure is used. If it is missing or unparseable, TryParse
            // leaves DateTime.MinValue and the ten-day default stays.
            if (MyReservationItineraryList.Count > 0)
                _ = DateTime.TryParse(MyReservationItineraryList[0].DepartureDateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out DepartureDateTime);
            if (MyReservationItineraryList.Count > 0 && DepartureDateTime > DateTime.MinValue)
            {
                // For example, a departure of 2 March gives 7 March.
                DateImpacted = DepartureDateTime.AddDays(5);
            }
            // Saving Itinerary
            IBlobCache cacheIndefinitely = BlobCache.LocalMachine;

            // These guards keep the value away from the DateTime extremes by falling back to ten
            // days from now.
            if (DateImpacted.Date <= DateTime.MinValue.Date)
                DateImpacted = DateTime.UtcNow.AddDays(10);
            else if (DateImpacted.Date >= DateTime.MaxValue.Date)
                DateImpacted = DateTime.UtcNow.AddDays(10);

            // An empty list leaves the cache untouched and returns false.
            if (MyReservationItineraryList.Count > 0)
            {
                bool hasItineraryCacheList = true;
                Func<List<MyReservationItinerary>> createItinerary = () =>
                {
                    hasItineraryCacheList = false;
                    return MyReservationItineraryList;
                };
                List<MyReservationItinerary> myItineraryList = await cacheIndefinitely.GetOrCreateObject(Utility.GetLocalizedKey(Keys.Itinerary),
                         () => createItinerary(),
                         DateTime.UtcNow.AddYears(1));
                // When the factory ran, the incoming list has already been written as the cache
                // entry, so the merge and invalidate are skipped. The final GetOrCreateObject then
                // just returns that stored list.
                if (hasItineraryCacheList)//checking data already exists
                {
                    // This iterates over a copy because entries are removed from myItineraryList
                    // inside the loop, and changing the list being enumerated would throw.
                    foreach (MyReservationItinerary currentItinerary in myItineraryList.ToList())
                    {
                        if (currentItinerary != null)
                        {
                            // Only the first incoming item's PNR is compared, so every item in the
                            // incoming list is treated as part of one booking. All cached entries
                            // with that PNR are dropped before the new ones are appended, so a
                            // re-saved booking replaces its older copy rather than duplicating it.
                            if (currentItinerary.PNR == MyReservationItineraryList[0].PNR)
                            {
                                _ = myItineraryList.Remove(currentItinerary);
                            }
                            DateTime depDateTime = DateTime.MinValue;
                            _ = DateTime.TryParse(currentItinerary.DepartureDateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out depDateTime);
                            if (DateImpacted < depDateTime)
                            {
                                DateImpacted = depDateTime;
                            }
                        }
                    }
                    if (DateImpacted.Date <= DateTime.MinValue.Date)
                        DateImpacted = DateTime.UtcNow.AddDays(10);
                    else if (DateImpacted.Date >= DateTime.MaxValue.Date)
                        DateImpacted = DateTime.UtcNow.AddDays(10);

                    // The new items go at the end, after the cached entries for other bookings.
                    myItineraryList.AddRange(MyReservationItineraryList);

                    try
                    {
                        // GetOrCreateObject returns an existing entry unchanged, so the key must
                        // be removed first for the merged list to be written by the call below.
                        await cacheIndefinitely.Invalidate(Utility.GetLocalizedKey(Keys.Itinerary));
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, myItineraryList);
                    }
                }
                // The entry is stored with a one-year lifetime from now, so each save restarts the
                // year for the whole list.
                await cacheIndefinitely.GetOrCreateObject(Utility.GetLocalizedKey(Keys.Itinerary),
                             () =>
                             {
                                 return myItineraryList;
                             },
                             DateTime.UtcNow.AddYears(1));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Method to delete a Itinerary item from cache based on PNR
        /// </summary>
        /// <param name="PNR">PNR of the itinerary to delete</param>
        /// <returns> Task<bool></returns>
        public async Task<bool> DeleteItineraryAsync(string PNR)
        {
            IBlobCache cacheIndefinitely = BlobCache.LocalMachine;
            // A null or empty PNR deletes nothing and returns false.
            if (!String.IsNullOrEmpty(PNR))
            {
                List<MyReservationItinerary> myItineraryList = null;
                try
                {
                    // GetObject throws when the key is absent. The error is logged, the list stays
                    // null, and the method still returns true.
                    myItineraryList = await BlobCache.LocalMachine.GetObject<List<MyReservationItinerary>>(Utility.GetLocalizedKey(Keys.Itinerary));
                }
                catch (Exception e)
                {
                    Utility.ErrorLog(e, "DeleteItineraryAsync()");
                }
                //Delete itinerary based on PNR      
                if (myItineraryList != null)
                {
                    // A copy is enumerated so matching entries can be removed from the original
                    // during the loop, and every entry with this PNR is removed.
                    foreach (MyReservationItinerary currentMyReservationItinerary in myItineraryList.ToArray())
                    {
                        if (currentMyReservationItinerary.PNR == PNR)
                        {
                            _ = myItineraryList.Remove(currentMyReservationItinerary);
                        }
                    }
                    try
                    {
                        // The key is removed first so the call below writes the reduced list
                        // instead of returning the stored one.
                        await cacheIndefinitely.Invalidate(Utility.GetLocalizedKey(Keys.Itinerary));
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, myItineraryList);
                    }
                    await cacheIndefinitely.GetOrCreateObject(Utility.GetLocalizedKey(Keys.Itinerary),
                             () =>
                             {
                                 return myItineraryList;
                             },
                             DateTime.UtcNow.AddYears(1));
                }
                // True means a PNR was given, whether or not any entry matched.
                return true;
            }
            return false;
        }
        #endregion
    }
}
