/*
 * Keeps one list of per-PNR itinerary documents in Akavache's LocalMachine cache under a single
 * key. Reads go through GetOrCreateObject, which stores the factory result when the key is absent.
 * Save and delete both change the list in memory, invalidate the key, then write the list back
 * through GetOrCreateObject. The key is invalidated first because GetOrCreateObject only runs its
 * factory when the key is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akavache;
using System.Reactive.Linq;
using DallaVex;
using DallaVex.Booking.Abstractions.MyReservation;
using DallaVex.Shared;

namespace DallaVex.Booking.Models.MyReservation
{
    public class ItineraryDocs : IItineraryDocs
    {
        public async Task<List<MyReservationItineraryDocs>> GetItinerariesAsync()
        {
            // The factory clears this flag, so a list made just now counts as having no cached
            // data.
            var hasMyIternaryDocsCacheList = true;
            var myItineraryDocsList = await BlobCache.LocalMachine.GetOrCreateObject<List<MyReservationItineraryDocs>>(Keys.MyReservationItineraryDocs,
                () =>
                {
                    hasMyIternaryDocsCacheList = false;
                    return new List<MyReservationItineraryDocs>();
                },
                absoluteExpiration: DateTime.UtcNow.AddYears(1));

            // On a first read the call stores an empty list with a one-year expiry and returns a
            // new empty list.
            return hasMyIternaryDocsCacheList && myItineraryDocsList != null
                ? myItineraryDocsList
                : new List<MyReservationItineraryDocs>();
        }

        /// <summary>
        /// Returns false only for null input; otherwise it returns true even after logging a caught
        /// exception. Example: cached [A with docs, B] and an incoming A without docs gives [B, A],
        /// and the new A takes the old docs.
        /// </summary>
        public async  Task<bool> SaveItineraryDocsAsync(MyReservationItineraryDocs myReservationItineraryDocs)
        {
            var blobCache = BlobCache.LocalMachine;
            var hasMyItineraryDocsCacheList = true;
            var myItineraryDocsExpiryDate = DateTime.UtcNow.AddDays(10);

            if (myReservationItineraryDocs == null) return false;

            try
            {
                // If the key is absent, the factory stores a one-item list with a one-year expiry
                // and clears the flag, so the merge below is skipped.
                var myItineraryDocsList =
                    await blobCache.GetOrCreateObject<List<MyReservationItineraryDocs>>(Keys.MyReservationItineraryDocs,
                        () =>
                        {
                            hasMyItineraryDocsCacheList = false;
                            return new List<MyReservationItineraryDocs>() { myReservationItineraryDocs };
                        },
                        absoluteExpiration: DateTime.UtcNow.AddYears(1));

                if (hasMyItineraryDocsCacheList)
                {
                    // Loops over a copy, so removing from the list does not break enumeration of a
                    // List during foreach.
                    var itinearyDocsToArray = myItineraryDocsList.ToArray();

                    foreach (var item in itinearyDocsToArray)
                    {
                        // Removes every entry with the same PNR, not only the first, so each PNR
                        // appears once after the save.
                        if (item != null && item.PNR == myReservationItineraryDocs.PNR)
                        {
                            // Passenger documents already cached for this PNR fill in those on
                            // the incoming object only when it carries none.
                            if(item.PassengerItineraryDocs!=null && myReservationItineraryDocs.PassengerItineraryDocs == null)
                                myReservationItineraryDocs.PassengerItineraryDocs = item.PassengerItineraryDocs;
                            myItineraryDocsList.Remove(item);
                        }
                    }

                    // Resets the expiry to ten days from now if its date is at or beyond either
                    // DateTime bound.
                    if (myItineraryDocsExpiryDate.Date <= DateTime.MinValue.Date || myItineraryDocsExpiryDate.Date >= DateTime.MaxValue.Date)
                    {
                        myItineraryDocsExpiryDate = DateTime.UtcNow.AddDays(10);
                    }

                    // The updated entry goes to the end of the list, so order shows the latest
                    // save.
                    myItineraryDocsList.Add(myReservationItineraryDocs);


                    //Make sure to clear list to avoid double filling
                    try
                    {
                        // Without this, the GetOrCreateObject call below would return the old
                        // stored list and skip its factory.
                        await blobCache.Invalidate(Keys.MyReservationItineraryDocs);
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, myItineraryDocsList);
                    }

                    // With the key gone, the factory runs and stores the updated list with a
                    // ten-day expiry, not one year.
                    var myItineraryDocsToSave = await blobCache.GetOrCreateObject(Keys.MyReservationItineraryDocs, () => myItineraryDocsList, absoluteExpiration: myItineraryDocsExpiryDate);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, myReservationItineraryDocs);
            }

            return true;
        }

        public async Task SaveItineraryDocsAsync(BookingStatusCode reservationStatus)
        {
            var blobCache = BlobCache.LocalMachine;

        }

        /// <summary>
        /// Returns false only for a null or empty PNR; otherwise it returns true whether or not an
        /// entry was found.
        /// </summary>
        public async Task<bool> DeleteMyItineraryDocsAsync(string PNR)
        {
            var blobCache = BlobCache.LocalMachine;

            if (!string.IsNullOrEmpty(PNR))
            {
                List<MyReservationItineraryDocs> myReservationList = null;
                var hasCachedMyReservationList = true;

                try
                {
                    // Reads the itinerary documents key used by the other methods.
                    myReservationList =
                        await blobCache.GetObject<List<MyReservationItineraryDocs>>(Keys.MyReservationItineraryDocs);
                }
                catch (Exception ex)
                {
                    // A failed read leaves the list null, and nothing is written back below.
                    hasCachedMyReservationList = false;
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, PNR);
                }

                if (hasCachedMyReservationList)
                {
                    if (myReservationList != null)
                    {
                        var myReservationItemsToArray = myReservationList.ToArray();
                        foreach (var item in myReservationItemsToArray)
                        {
                            // Removes only the first entry that matches, then stops.
                            if (item.PNR == PNR)
                            {
                                myReservationList.Remove(item);
                                break;
                            }
                        }
                    }

                    //Make sure to clear list to avoid double filling
                    try
                    {
                        await blobCache.Invalidate(Keys.MyReservationItineraryDocs);
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, myReservationList);
                    }

                    // Writes the list back with a one-year expiry after the invalidate, so the
                    // factory runs.
                    await blobCache.GetOrCreateObject(Keys.MyReservationItineraryDocs, () => myReservationList,
                        absoluteExpiration: DateTime.UtcNow.AddYears(1));
                }


                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// One cached entry per PNR, as kept by SaveItineraryDocsAsync.
    /// </summary>
    public class MyReservationItineraryDocs
    {
        public string PNR { get; set; }

        public List<PassengerItineraryDoc> PassengerItineraryDocs { get; set; }
    }

    public class PassengerItineraryDoc
    {
        /// <summary>
        /// Integer passenger reference; its meaning is not set in this file.
        /// </summary>
        public int PassengerRef { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }
        
        public ItineraryDocsSeat seat { get; set; }

        public string eticketNumber { get; set; }
    }

    public class ItineraryDocsSeat
    {
        public string SeatCode { get; set; }

        public string Description { get; set; }
    }

}
