namespace DallaVex.CheckInUpgrade
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Threading.Tasks;
    using Akavache;
    using DallaVex.Shared;

    /// <summary>
    /// MyReservation.
    /// </summary>
    public class MyReservation
    {
        public Dictionary<string, string> emailandNames = new Dictionary<string, string>();

        /// <summary>
        /// Gets or sets the DepartureTime of the MyReservation.
        /// </summary>
        public DateTimeHrMinute DepartureTime { get; set; }

        /// <summary>
        /// Gets or sets the ReturnTime of the MyReservation.
        /// </summary>
        public DateTimeHrMinute ReturnTime { get; set; }

        /// <summary>
        /// Gets or sets the BookingId of the MyReservation.
        /// </summary>
        public long BookingId { get; set; }

        /// <summary>
        /// Gets or sets the DepartureDate of the MyReservation.
        /// </summary>
        public DateTime DepartureDate { get; set; }

        /// <summary>
        /// Gets or sets the ReturnDate of the MyReservation.
        /// </summary>
        public DateTime ReturnDate { get; set; }

        /// <summary>
        /// Gets or sets the PNR of the MyReservation.
        /// </summary>
        public string PNR { get; set; }

        /// <summary>
        /// Gets or sets the DepartureAirport of the MyReservation.
        /// </summary>
        public string DepartureAirport { get; set; }

        /// <summary>
        /// Gets or sets the ArrivalAirport of the MyReservation.
        /// </summary>
        public string ArrivalAirport { get; set; }

        /// <summary>
        /// Gets or sets the TripType of the MyReservation.
        /// </summary>
        public TripType TripType { get; set; }

        /// <summary>
        /// Gets or sets the FirstName of the MyReservation.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the LastName of the MyReservation.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the IsTicketed of the MyReservation.
        /// </summary>
        public bool IsTicketed { get; set; }

        /// <summary>
        /// Gets or sets the stored date and time of the myReservation.
        /// </summary>
        public DateTime StoredDateTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the AwardBooking of the MyReservation.
        /// </summary>
        public bool AwardBooking { get; set; }

        /// <summary>
        /// Gets or sets the PromoCode of the MyReservation.
        /// </summary>
        public string PromoCode { get; set; }

        /// <summary>
        /// Gets or sets the Status of the MyReservation.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the IsPastReservation of the MyReservation.
        /// </summary>
        public bool IsPastReservation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the IsPnrDetailUpdated of the MyReservation.
        /// </summary>
        public bool IsPnrDetailUpdated { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the IsEligibleToUpgrade of the MyReservation.
        /// </summary>
        public bool IsEligibleToUpgrade { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the IsHoldOn of the MyReservation.
        /// </summary>
        public bool IsHoldOn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the IsReadyToCheckIn of the MyReservation.
        /// </summary>
        public bool IsReadyToCheckIn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether adding or modifying the ancillary is enabled.
        /// </summary>
        public bool IsAddModifyAncillaryEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the IsExchangeEnabled of the MyReservation.
        /// </summary>
        public bool IsExchangeEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the IsRefundEnabled of the MyReservation.
        /// </summary>
        public bool IsRefundEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether seat selection is enabled on the MyReservation.
        /// </summary>
        public bool IsSeatSelectEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Seatmaps modification is Enabled on the MyReservation.
        /// </summary>
        public bool IsAddModifySeatEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the contact email of the reservation was found.
        /// </summary>
        public bool IsEmailFound { get; set; }

        /// <summary>
        /// Gets or sets the contact emails of the reservation.
        /// </summary>
        public List<string> emails { get; set; }

        /// <summary>
        /// The SaveMyReservationAsync.
        /// </summary>
        /// <param name="myReservation">The myReservation<see cref="MyReservation"/>.</param>
        /// <returns>The <see cref="Task{bool}"/>.</returns>
        public async Task<bool> SaveMyReservationAsync(MyReservation myReservation)
        {
            try
            {
                // This flag stays true only when an existing cached list was read back. The
                // factory lambda sets it false, which tells the method the list was just created.
                var hasMyReservationCacheList = false;
                if (myReservation != null)
                {
                    hasMyReservationCacheList = true;

                    var createReservation = new Func<List<MyReservation>>(() =>
                    {
                        hasMyReservationCacheList = false;
                        return new List<MyReservation> { myReservation };
                    });

                    // GetOrCreateObject runs the factory only when nothing is stored under the
                    // key. The factory then stores a one-element list holding the new reservation
                    // and clears the flag, so the merge below is skipped.
                    var myReservationList = await Akavache.BlobCache.LocalMachine.GetOrCreateObject(Keys.MyReservation, () => createReservation(), DateTime.UtcNow.AddYears(1)).GetAwaiter();

                    if (hasMyReservationCacheList)
                    {
                        // The loop walks a copy made by ToArray so that Remove can change the list
                        // during the loop. It stops at the first match, so at most one earlier
                        // entry with the same PNR is replaced.
                        foreach (var reservation in myReservationList?.ToArray())
                        {
                            if (reservation.PNR == myReservation.PNR)
                            {
                                // Names already stored for this PNR win over the incoming ones
                                // whenever they are non-null. A re-saved booking therefore keeps
                                // the known passenger names.
                                if (reservation.FirstName != null)
                                {
                                    myReservation.FirstName = reservation.FirstName;
                                }
                                if (reservation.LastName != null)
                                {
                                    myReservation.LastName = reservation.LastName;
                                }
                                myReservationList.Remove(reservation);
                                break;
                            }
                        }
                        // The updated reservation is appended at the end, so a re-saved booking
                        // moves to the back of the list.
                        myReservationList?.Add(myReservation);

                        // Invalidate comes first because GetOrCreateObject never overwrites an
                        // existing entry. Without it the merged list would not be written back.
                        await Akavache.BlobCache.LocalMachine.Invalidate(Keys.MyReservation).GetAwaiter();

                        // Each save rewrites the whole list and resets its expiry to one year from
                        // now. Entries that are never saved again still drop out together when the
                        // key expires.
                        await Akavache.BlobCache.LocalMachine.GetOrCreateObject(Keys.MyReservation, () => hasMyReservationCacheList ? myReservationList : myReservationList, DateTime.UtcNow.AddYears(1)).GetAwaiter();
                    }

                    // This returns true for any non-null input, whether a new list was created or
                    // an existing one was merged. False means the input was null or an exception
                    // was logged.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the cache calls is logged with the reservation and reported as
                // false instead of being thrown.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, myReservation);
            }

            return false;
        }

        /// <summary>
        /// The GetMyReservationsAsync.
        /// </summary>
        /// <returns>The <see cref="Task{List{MyReservation}}"/>.</returns>
        public async Task<List<MyReservation>> GetMyReservationsAsync()
        {
            var hasMyReservationCacheList = true;

            var createReservation = new Func<List<MyReservation>>(() =>
            {
                hasMyReservationCacheList = false;
                return new List<MyReservation>();
            });

            // When the key is missing, this call stores an empty list with a one-year expiry as a
            // side effect.
            var myReservationList = await Akavache.BlobCache.LocalMachine.GetOrCreateObject(Keys.MyReservation, () => createReservation(), DateTime.UtcNow.AddYears(1)).GetAwaiter();

            // Callers always get a list, never null. It is empty when nothing was cached before
            // this call.
            if (myReservationList != null && hasMyReservationCacheList)
                return myReservationList;

            return new List<MyReservation>();
        }

        /// <summary>
        /// The SavePnrAsync.
        /// </summary>
        /// <param name="PNRs">The PNRs<see cref="SavedPnrs"/>.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task SavePnrAsync(SavedPnrs PNRs)
        {
            try
            {
                var hasMyReservationCacheList = false;
                // A null argument leaves the saved references untouched.
                if (PNRs != null)
                {
                    hasMyReservationCacheList = true;

                    var createReservation = new Func<List<SavedPnrs>>(() =>
                    {
                        hasMyReservationCacheList = false;
                        return new List<SavedPnrs> { PNRs };
                    });

                    // This follows the same create-or-merge pattern as the reservation save, but
                    // under the saved-PNR key. A newly created list already holds the new entry.
                    var myPnrList = await Akavache.BlobCache.LocalMachine.GetOrCreateObject(Keys.SavedPNRS, () => createReservation(), DateTime.UtcNow.AddYears(1)).GetAwaiter();

                    if (hasMyReservationCacheList)
                    {
                        foreach (var savedPnrs in myPnrList?.ToArray())
                        {
                            // The first stored entry that compares equal is dropped, so the new
                            // value takes its place at the end of the list.
                            if (savedPnrs.pnrs == PNRs.pnrs)
                            {
                                myPnrList.Remove(savedPnrs);
                                break;
                            }
                        }

                        myPnrList?.Add(PNRs);

                        // The entry is invalidated so the following GetOrCreateObject stores the
                        // updated list instead of keeping the old one.
                        await Akavache.BlobCache.LocalMachine.Invalidate(Keys.SavedPNRS).GetAwaiter();

                        await Akavache.BlobCache.LocalMachine.GetOrCreateObject(Keys.SavedPNRS, () => hasMyReservationCacheList ? myPnrList : myPnrList, DateTime.UtcNow.AddYears(1)).GetAwaiter();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged. This method gives callers no success or failure
                // result.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, PNRs);
            }
        }

        /// <summary>
        /// The GetSavedPNRAsync.
        /// </summary>
        /// <returns>The <see cref="Task{List{SavedPnrs}}"/>.</returns>
        public async Task<List<SavedPnrs>> GetSavedPNRAsync()
        {
            try
            {
                var hasMyReservationCacheList = true;

                var createReservation = new Func<List<SavedPnrs>>(() =>
                {
                    hasMyReservationCacheList = false;
                    return new List<SavedPnrs>();
                });

                // A missing key is created as an empty list and stored with a one-year expiry.
                var myPnrList = await Akavache.BlobCache.LocalMachine.GetOrCreateObject(Keys.SavedPNRS, () => createReservation(), DateTime.UtcNow.AddYears(1)).GetAwaiter();

                if (myPnrList != null && hasMyReservationCacheList)
                    return myPnrList;

                return new List<SavedPnrs>();
            }
            catch (Exception ex)
            {
                // A read failure is logged and turned into an empty list, so callers can't tell it
                // apart from having no saved references.
                Utility.ErrorLog(ex, GetType().FullName);
                return new List<SavedPnrs>();
            }
        }

        /// <summary>
        /// The DeleteSavedPnr.
        /// </summary>
        /// <param name="savedPnr">The savedPnr<see cref="SavedPnrs"/>.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        internal async Task DeleteSavedPnr(SavedPnrs savedPnr)
        {
            try
            {
                // A null argument makes the method do nothing, and the cache is not touched.
                if (savedPnr != null)
                {
                    List<SavedPnrs> mySavedPnrsList = null;

                    try
                    {
                        // GetObject throws when the key is missing or expired. That case is logged
                        // here, and the list is left null instead of ending the delete.
                        mySavedPnrsList = await Akavache.BlobCache.LocalMachine.GetObject<List<SavedPnrs>>(Keys.SavedPNRS).GetAwaiter();
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, GetType().FullName);
                    }

                    if (mySavedPnrsList != null)
                    {
                        foreach (var pnr in mySavedPnrsList.ToArray())
                        {
                            // The null-conditional operator skips null entries in the stored list.
                            // Only the first matching entry is removed.
                            if (pnr?.pnrs == savedPnr.pnrs)
                            {
                                mySavedPnrsList.Remove(pnr);
                                break;
                            }
                        }
                    }

                    try
                    {
                        // The entry is invalidated so the write below replaces it. A failure here
                        // is logged separately and the method still goes on to the write.
                        await Akavache.BlobCache.LocalMachine.Invalidate(Keys.SavedPNRS).GetAwaiter();
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, mySavedPnrsList);
                    }

                    // The list is written back with a fresh one-year expiry. This is the list
                    // after the removal, or an empty list when the earlier read failed.
                    await Akavache.BlobCache.LocalMachine.GetOrCreateObject(Keys.SavedPNRS, () => mySavedPnrsList ?? new List<SavedPnrs>(), DateTime.UtcNow.AddYears(1)).GetAwaiter();
                }
            }
            catch (Exception ex)
            {
                // The whole delete is wrapped so that any remaining exception is logged together
                // with the reference being deleted.
                Utility.ErrorLog(ex, GetType().FullName, savedPnr);
            }
        }
    }
}
