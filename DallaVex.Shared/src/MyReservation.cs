/*
 * Defines the shapes of a stored reservation and its segments, and saves a reservation into a
 * single list kept in Akavache's LocalMachine blob cache under Keys.MyReservation. The save reads
 * that list or creates it holding just the new reservation. When a list already exists, the save
 * drops any cached entry with the same PNR and carries its names over. It then appends the new
 * entry and rewrites the whole list with a one-year expiry. Exceptions are logged through
 * Utility.ErrorLog rather than thrown, and the boolean result reports whether the save reached its
 * end.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Akavache;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    /// <summary>
    /// One leg of a reservation as shown in a list, with its route, direction flags, stop airports
    /// and durations.
    /// </summary>
    public class MyReservationSegmentList
    {
        public DateTime DepartureDate { get; set; }
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
        public int RPHCount { get; set; }
        public bool IsInbound { get; set; }
        public bool IsOutbound { get; set; }
        public bool IsMultiCity { get; set; }
        public string StopAirports { get; set; }
        public int LayoverDuration { get; set; }
        public int TotalDuration { get; set; }
        public DateTimeHrMinute DepartureTime { get; set; }
    }

    /// <summary>
    /// Time of day held as separate integer hour and minute, with the date kept as a string rather
    /// than a DateTime.
    /// </summary>
    public class DateTimeHrMinute
    {
        public int Hour { get; set; }
        public int Minute { get; set; }
        public string Date { get; set; }
    }

    /// <summary>
    /// Reservation summary that is serialized whole into the cached list, so every public property
    /// and the public emailandNames field are written by Json.NET when saved.
    /// </summary>
    public class MyReservation : IMyReservation
    {
        public DateTimeHrMinute DepartureTime { get; set; }
        public DateTimeHrMinute ReturnTime { get; set; }
        public string TimeToTicket { get; set; }
        public long BookingId { get; set; }
        public DateTime DepartureDate { get; set; }
        public DateTime ReturnDate { get; set; }
        public string PNR { get; set; }
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
        public TripType TripType { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public bool IsTicketed { get; set; }
        public bool IsBookingCancelled { get; set; }
        public string LastDepartureDateUTC { get; set; }
        public GeneralPaymentOption GeneralPaymentOption { get; set; }
        public DateTime StoredDateTime { get; set; }
        public bool AwardBooking { get; set; }
        public string PromoCode { get; set; }
        public string Status { get; set; }
        public bool IsPastReservation { get; set; }
        public bool IsPnrDetailUpdated { get; set; }
        public bool IsEligibleToUpgrade { get; set; }
        public bool IsHoldOn { get; set; }
        public bool IsReadyToCheckIn { get; set; }
        public bool IsAddModifyAncillaryEnabled { get; set; }
        public bool IsExchangeEnabled { get; set; }
        public bool IsRefundEnabled { get; set; }
        public bool IsSeatSelectEnabled { get; set; }
        public bool IsAddModifySeatEnabled { get; set; }
        public bool IsUpgradeAllowed { get; set; }
        public bool IsSeatBlockEnabled { get; set; }
        public bool IsEmailFound { get; set; }
        public List<string> emails { get; set; }
        /// <summary>
        /// Starts as an empty dictionary on construction, unlike the list properties, which stay
        /// null until set.
        /// </summary>
        public Dictionary<string, string> emailandNames = new Dictionary<string, string>();

        public CreditCardPaymentOption CreditOrDebitPaymentOption { get; set; }
        public List<MyReservationSegmentList> MyReservationSegmentList { get; set; }
        public List<PassengerItineraryDoc> PassengerItineraryDocs { get; set; }
        // The booking's currency and fares by passenger type, which the trip summary's price details read back.
        public string currencyCode { get; set; }
        public Newtonsoft.Json.Linq.JArray flightSegments { get; set; }

        /// <summary>
        /// Works on the passed-in reservation, not on this instance. Returns true once the cache
        /// step has run, even if that step logged an exception. Returns false when something fails
        /// before it, such as a null argument reaching the DepartureDate line.
        /// </summary>
        public async Task<bool> SaveMyReservationAsync(MyReservation myReservation,bool isTicketed)
        {
            try
            {
                bool hasMyReservationCacheList = false;
                try
                {
                    // SpecifyKind relabels the value as UTC without shifting the clock time, so
                    // the stored JSON carries it as UTC.
                    myReservation.DepartureDate = DateTime.SpecifyKind(myReservation.DepartureDate, DateTimeKind.Utc);
                    
                    var objJson = JsonConvert.SerializeObject(myReservation);
                    var blobCache = Akavache.BlobCache.LocalMachine;
                    DateTime bookingDateTime = DateTime.UtcNow.AddDays(10);

                    if (myReservation?.DepartureDate > DateTime.MinValue)
                    {
                        if ((myReservation?.ReturnDate > DateTime.MinValue) && (myReservation?.ReturnDate > myReservation?.DepartureDate))
                        {
                            bookingDateTime = myReservation.ReturnDate.AddDays(5);
                        }
                        else
                        {
                            bookingDateTime = myReservation.DepartureDate.AddDays(5);
                        }
                    }

                    if (bookingDateTime.Date <= DateTime.MinValue.Date || bookingDateTime.Date >= DateTime.MaxValue.Date)
                    {
                        bookingDateTime = DateTime.UtcNow.AddDays(10);
                    }


                    // The flag starts true for a real reservation and is cleared by the factory
                    // below only when no list was cached yet.
                    if (myReservation != null)
                        hasMyReservationCacheList = true;
                    try
                    {
                        // Returns the cached list if one exists. Otherwise it runs the factory,
                        // stores a one-element list with a one-year expiry and returns that list;
                        // in that case the reservation is already saved and the merge below is
                        // skipped.
                        var myReservationCacheList = await blobCache.GetOrCreateObject(Keys.MyReservation,
                       () =>
                       {
                           hasMyReservationCacheList = false;
                           return new List<MyReservation> { myReservation };
                       }, DateTime.UtcNow.AddYears(1));

                        if (hasMyReservationCacheList)
                        {
                            // Loops over an array copy because matching entries are removed from
                            // the list inside the loop, and changing a List while enumerating it
                            // directly throws.
                            var storeyourreservationref = myReservationCacheList?.ToArray();

                            foreach (var reservation in storeyourreservationref)
                            {
                                if (reservation != null)
                                {
                                    // Every cached entry with the same PNR is dropped, and its
                                    // non-null names overwrite the incoming ones. With two
                                    // matching entries, the later one in the list wins for each
                                    // name. For example, a cached FirstName "A" with a null
                                    // LastName sets the incoming FirstName to "A" and leaves its
                                    // LastName as it was.
                                    if (reservation.PNR == myReservation.PNR)
                                    {
                                        if (reservation.FirstName != null)
                                            myReservation.FirstName = reservation.FirstName;
                                        if (reservation.MiddleName != null)
                                            myReservation.MiddleName = reservation.MiddleName;
                                        if (reservation.LastName != null)
                                            myReservation.LastName = reservation.LastName;
                                        myReservationCacheList.Remove(reservation);
                                    }

                                    if (bookingDateTime < reservation.DepartureDate)
                                    {
                                        if (myReservation?.ReturnDate >= myReservation?.DepartureDate)
                                        {
                                            bookingDateTime = reservation.ReturnDate;
                                        }
                                        else
                                        {
                                            bookingDateTime = reservation.DepartureDate;
                                        }
                                    }

                                    if (bookingDateTime.Date <= DateTime.MinValue.Date || bookingDateTime.Date >= DateTime.MaxValue.Date)
                                    {
                                        bookingDateTime = DateTime.UtcNow.AddDays(10);
                                    }
                                }

                            }
                            // The incoming reservation always goes at the end, so a re-saved
                            // booking moves after all the others.
                            myReservationCacheList.Add(myReservation);
                            try
                            {
                                // Invalidate removes the key, so the next GetOrCreateObject finds
                                // nothing and runs its factory, writing the merged list with a
                                // fresh one-year expiry.
                                await blobCache.Invalidate(Keys.MyReservation);
                            }
                            catch (Exception e)
                            {
                                // A failed invalidation is logged together with the merged list,
                                // and the method still goes on to the write.
                                Utility.ErrorLog(e, GetType().FullName + "."+ GetType().Name, myReservationCacheList);
                            }
                            await blobCache.GetOrCreateObject(Keys.MyReservation,
                               () => myReservationCacheList, DateTime.UtcNow.AddYears(1));
                        }
                    }
                    catch (Exception e)
                    {
                        // Cache errors are logged with the reservation but do not change the
                        // result, so the method still returns true.
                        Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, myReservation);
                    }
                   
                   

                    return true;
                }
                catch (Exception e)
                {
                    // Failures before the cache step, such as in the date handling or
                    // serialization, are logged with the reservation and lead to a false result.
                    Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, myReservation);
                }
                return false;
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name, myReservation);
            }

            return false;
        }
    }
}
