/*
 * Keeps the user's saved flight-status trips in Akavache's local-machine cache under one key, as a
 * list of trips where each trip is a list of flight legs. Saving reads the stored list, or seeds
 * it with the new trip when none exists, replaces any trip with the same route and schedule, then
 * invalidates the key and writes the list back. Deleting follows the same read, remove, invalidate
 * and rewrite path without adding anything. Reading returns the stored list or an empty one, never
 * null. Writes carry a one-year expiry, and errors are logged through Utility.ErrorLog rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using Akavache;
using System.Threading.Tasks;
using DallaVex.Shared;
using System.Linq;
using System.Reactive.Linq;

namespace DallaVex.FlightStatus
{
    /// <summary>
    /// My flight status.
    /// </summary>
    public class MyFlightStatus
    {
        /// <summary>
        /// Saves the flight status async.
        /// </summary>
        /// <returns>The flight status async.</returns>
        /// <param name="selectedFlightDetails">Selected flight details.</param>
        internal async Task<bool> SaveFlightStatusAsync(List<FlightDetailViewModel> selectedFlightDetails)
        {
            try
            {
                var blobCache = BlobCache.LocalMachine;
                // A null selection skips all cache work and still returns true.
                if (selectedFlightDetails != null)
                {
                    bool hasMyReservationCacheList = true;
                    List<List<FlightDetailViewModel>> myFlightStatusList = null;
                    try
                    {
                        // GetOrCreateObject runs the factory only when the key is absent; the
                        // factory then stores a list holding just this trip, so no merge is needed
                        // and the flag records that case.
                        myFlightStatusList = await blobCache.GetOrCreateObject(Keys.FlightStatus, () =>
                        {
                            hasMyReservationCacheList = false;
                            return new List<List<FlightDetailViewModel>> { selectedFlightDetails };
                        }, DateTimeOffset.Now.AddYears(1));

                        if (hasMyReservationCacheList)
                        {
                            // Enumerates a snapshot so that removing from the live list does not
                            // disturb the loop; the break means at most one stored trip is
                            // replaced.
                            foreach (var flightDetailViewModels in myFlightStatusList?.ToArray())
                            {
                                // Trips match on the first leg's origin, date and scheduled
                                // departure plus the last leg's destination and scheduled arrival,
                                // so intermediate legs are ignored. Stored [[A→B],[C→D→E]] and
                                // saved [C→X→E] with the same first-leg date and times and
                                // last-leg times gives [[A→B],[C→X→E]].
                                if (flightDetailViewModels != null
                                    && (flightDetailViewModels?.FirstOrDefault()?.origin == selectedFlightDetails?.FirstOrDefault()?.origin)
                                    && (flightDetailViewModels?.LastOrDefault()?.destination == selectedFlightDetails?.LastOrDefault()?.destination)
                                    && (flightDetailViewModels?.FirstOrDefault()?.flightDate == selectedFlightDetails?.FirstOrDefault()?.flightDate)
                                    && (flightDetailViewModels?.FirstOrDefault()?.OriginScheduleTime == selectedFlightDetails?.FirstOrDefault()?.OriginScheduleTime)
                                    && (flightDetailViewModels?.LastOrDefault()?.DestinationScheduledTime == selectedFlightDetails?.LastOrDefault()?.DestinationScheduledTime))
                                {
                                    myFlightStatusList.Remove(flightDetailViewModels);
                                    break;
                                }
                            }
                            // An empty selection removes a matching trip but adds nothing in its
                            // place; on the very first save the factory has already stored it as a
                            // single entry.
                            if (selectedFlightDetails.Count > 0)
                                myFlightStatusList.Add(selectedFlightDetails);
                            try
                            {
                                // GetOrCreateObject below writes only when the key is missing, so
                                // the entry is invalidated first for the updated list to be
                                // stored.
                                await blobCache.Invalidate(Keys.FlightStatus);
                            }
                            catch (Exception exception)
                            {
                                Utility.ErrorLog<List<List<FlightDetailViewModel>>>(exception, $"{this.GetType().FullName}.{this.GetType().Name}", myFlightStatusList);
                            }
                            // The factory returns the merged list, which is cached with a fresh
                            // one-year expiry.
                            await blobCache.GetOrCreateObject(Keys.FlightStatus, () => myFlightStatusList, DateTimeOffset.Now.AddYears(1));
                        }
                    }
                    catch (Exception exception)
                    {
                        // Cache failures are logged and swallowed here, so the method still
                        // returns true; false comes only from the outer catch.
                        Utility.ErrorLog<List<FlightDetailViewModel>>(exception, $"{this.GetType().FullName}.{this.GetType().Name}", selectedFlightDetails);
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                Utility.ErrorLog<List<FlightDetailViewModel>>(exception, $"{this.GetType().FullName}.{this.GetType().Name}", selectedFlightDetails);
                return false;
            }
        }

        /// <summary>
        /// Gets my flight status async.
        /// </summary>
        /// <returns>The my flight status async.</returns>
        public async Task<List<List<FlightDetailViewModel>>> GetMyFlightStatusAsync()
        {
            try
            {
                var blobCache = BlobCache.LocalMachine;
                bool hasMyReservationCacheList = true;
                List<List<FlightDetailViewModel>> myReservationList = null;
                try
                {
                    // When nothing is cached, the factory stores an empty list under the key and
                    // clears the flag, so the caller gets a new empty list.
                    myReservationList = await blobCache.GetOrCreateObject(Keys.FlightStatus, () =>
                    {
                        hasMyReservationCacheList = false;
                        return new List<List<FlightDetailViewModel>>();
                    }, DateTimeOffset.Now.AddYears(1));
                }
                catch (Exception exception)
                {
                    // A failed read leaves myReservationList null, which the check below turns
                    // into an empty list.
                    Utility.ErrorLog(exception, $"{this.GetType().FullName}.{this.GetType().Name}");
                }
                if (hasMyReservationCacheList && myReservationList != null)
                    return myReservationList;
                else
                    return new List<List<FlightDetailViewModel>>();
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, $"{this.GetType().FullName}.{this.GetType().Name}");
                return new List<List<FlightDetailViewModel>>();
            }
        }

        /// <summary>
        /// Deletes the flight status async.
        /// </summary>
        /// <returns>Whether the flight status was deleted.</returns>
        /// <param name="selectedFlightDetails">Selected flight details.</param>
        public async Task<bool> DeleteMyFlightStatusAsync(List<FlightDetailViewModel> selectedFlightDetails)
        {
            try
            {
                // Null input returns false before the cache is touched, unlike the save method,
                // which returns true.
                if (selectedFlightDetails == null)
                    return false;
                
                var blobCache = BlobCache.LocalMachine;
                bool hasMyReservationCacheList = true;
                List<List<FlightDetailViewModel>> myFlightStatusList = null;
                try
                {
                    // GetObject does not create the entry, so a missing key or a read error lands
                    // in the catch and skips the rewrite.
                    myFlightStatusList = await blobCache.GetObject<List<List<FlightDetailViewModel>>>(Keys.FlightStatus);
                }
                catch (Exception exception)
                {
                    Utility.ErrorLog(exception, this.GetType().FullName);
                    hasMyReservationCacheList = false;
                }
                // This flag is cleared only when the read fails, so the invalidate-and-rewrite step
                // runs whenever the read succeeded.
                if (hasMyReservationCacheList)
                {
                    if (myFlightStatusList != null)
                    {
                        // Same snapshot and first-match rule as in the save method; if nothing
                        // matches, the list is rewritten unchanged and the method still returns
                        // true.
                        foreach (var flightDetailViewModels in myFlightStatusList.ToArray())
                        {
                            if ((flightDetailViewModels?.FirstOrDefault()?.origin == selectedFlightDetails?.FirstOrDefault()?.origin)
                                && (flightDetailViewModels?.LastOrDefault()?.destination == selectedFlightDetails?.LastOrDefault()?.destination)
                                && (flightDetailViewModels?.FirstOrDefault()?.flightDate == selectedFlightDetails?.FirstOrDefault()?.flightDate)
                                && (flightDetailViewModels?.FirstOrDefault()?.OriginScheduleTime == selectedFlightDetails?.FirstOrDefault()?.OriginScheduleTime)
                                && (flightDetailViewModels?.LastOrDefault()?.DestinationScheduledTime == selectedFlightDetails?.LastOrDefault()?.DestinationScheduledTime))
                            {
                                myFlightStatusList.Remove(flightDetailViewModels);
                                break;
                            }
                        }
                    }
                    // If invalidation fails, the error is logged and the rewrite below is still
                    // attempted.
                    try
                    {
                        await blobCache.Invalidate(Keys.FlightStatus);
                    }
                    catch (Exception exception)
                    {
                        Utility.ErrorLog<List<List<FlightDetailViewModel>>>(exception, $"{this.GetType().FullName}.{this.GetType().Name}", myFlightStatusList);
                    }
                    // The list that was read, less any matching entry, is written back under the
                    // key.
                    await blobCache.GetOrCreateObject(Keys.FlightStatus, () => myFlightStatusList, DateTimeOffset.Now.AddYears(1));
                }
                return true;
            }
            catch (Exception exception)
            {
                // False is returned for any failure escaping the inner handlers, including the
                // final rewrite.
                Utility.ErrorLog(exception, this.GetType().FullName, selectedFlightDetails);
                return false;
            }
        }
    }
}
