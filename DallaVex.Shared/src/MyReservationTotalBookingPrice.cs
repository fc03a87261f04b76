/*
 * Stores price breakdowns per booking in Akavache's BlobCache.LocalMachine, as one list kept under
 * a single localized key that expires after a year. Each entry pairs a PNR with base fare, taxes,
 * totals, and fares and passenger counts for adults, children and infants. GetBookingPriceAsync
 * reads the list. SaveBookingPriceAsync adds or replaces the entry for a PNR, and
 * DeleteBookingPriceAsync removes one. Both writers read the whole list, invalidate the key and
 * store the full list again. None of the methods read the instance's own fields, so any instance
 * works on the same stored list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Akavache.Sqlite3.Internal;

namespace DallaVex.Shared
{
    public class MyReservationTotalBookingPrice : IBookingPrice
    {
        /// <summary>
        /// Nothing in this class reads or sets Id; the cache methods below store the list as one
        /// serialized object.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string PNR { get; set; }
        public double TotalBaseFare { get; set; }
        public double TaxFeesAndCharger { get; set; }
        public double TotalPrice { get; set; }
        public string TotalBaseFareCurrency { get; set; }
        public string TaxFeesAndChargerCurrency { get; set; }
        public string TotalPriceCurrency { get; set; }
        public double TotalAncillaryPrice { get; set; }
        public double TotalSeatsPrice { get; set; }
        public double AdultBaseFare { get; set; }
        public string AdultBaseFareCurrency { get; set; }
        public double AdultTotalBookingPrice { get; set; }
        public string AdultTotalBookingPriceCurrency { get; set; }
        public string AdultNumberOfPassenger { get; set; }
        public bool IsThereAdult { get; set; }
        public double ChildBaseFare { get; set; }
        public string ChildBaseFareCurrency { get; set; }
        public double ChildTotalBookingPrice { get; set; }
        public string ChildTotalBookingPriceCurrency { get; set; }
        public string ChildNumberOfPassenger { get; set; }
        public bool IsThereChild { get; set; }
        public double InfantBaseFare { get; set; }
        public string InfantBaseFareCurrency { get; set; }
        public double InfantTotalBookingPrice { get; set; }
        public string InfantTotalBookingPriceCurrency { get; set; }
        public string InfantNumberOfPassenger { get; set; }
        public bool IsThereInfant { get; set; }

        /// <summary>
        /// Returns the stored list, or a new empty list when none exists. The factory runs only
        /// when the key is missing: it clears hasBookingPriceCacheList, and the empty list it
        /// returns is itself cached for a year. Cache errors are rethrown unchanged.
        /// </summary>
        public async Task<List<MyReservationTotalBookingPrice>> GetBookingPriceAsync()
        {
            List<MyReservationTotalBookingPrice> bookingPriceList = new List<MyReservationTotalBookingPrice>();
            var localMachineSource = BlobCache.LocalMachine;
            bool hasBookingPriceCacheList = true;
            try
            {
                bookingPriceList = await localMachineSource.GetOrCreateObject<List<MyReservationTotalBookingPrice>>(Utility.GetLocalizedKey(Keys.TotalBookingPrice), () =>
                {
                    hasBookingPriceCacheList = false;
                    return new List<MyReservationTotalBookingPrice>();
                }, DateTime.UtcNow.AddYears(1));


            }
            catch (Exception)
            {
                throw;
            }

            // A stored null is treated the same as a missing key.
            if (hasBookingPriceCacheList && bookingPriceList != null)
                return bookingPriceList;
            else
                return new List<MyReservationTotalBookingPrice>();
        }

        /// <summary>
        /// Removes the entry whose PNR matches, writes the list back and returns true. A null or
        /// empty PNR returns false without touching the cache. If the read fails, the error is
        /// logged, nothing is written and true is still returned.
        /// </summary>
        public async Task<bool> DeleteBookingPriceAsync(string PNR)
        {
            var localMachineSource = BlobCache.LocalMachine;

            if (!string.IsNullOrEmpty(PNR))
            {
                List<MyReservationTotalBookingPrice> bookingPriceList = null;
                try
                {
                    bookingPriceList =
                        await localMachineSource.GetObject<List<MyReservationTotalBookingPrice>>(Utility.GetLocalizedKey(Keys.TotalBookingPrice));
                    if (bookingPriceList != null)
                    {
                        // Loops over a copy so Remove does not alter the collection being
                        // enumerated; break stops after the first match, so any later entries with
                        // the same PNR stay.
                        foreach (var item in bookingPriceList.ToArray())
                        {
                            if (item.PNR == PNR)
                            {
                                bookingPriceList.Remove(item);
                                break;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", PNR);
                }

                // Nothing was read, so there is nothing to write back.
                if (bookingPriceList == null)
                    return true;

                try
                {
                    // The old entry has to go first, because GetOrCreateObject stores a value only
                    // when the key is absent; without this step the old list would stay.
                    await localMachineSource.Invalidate(Utility.GetLocalizedKey(Keys.TotalBookingPrice));

                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", bookingPriceList);
                }

                // With the key invalidated, the factory runs and stores the edited list with a
                // fresh one-year expiry.
                await localMachineSource.GetOrCreateObject(Utility.GetLocalizedKey(Keys.TotalBookingPrice), () => bookingPriceList, DateTime.UtcNow.AddYears(1));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Adds bookingPrice to the stored list, replacing any entry with the same PNR, and returns
        /// true; a null bookingPrice returns false. For example, with [A, B] stored, saving a new B
        /// removes the old B and appends the new one, giving [A, B']. With nothing stored, the
        /// factory caches [bookingPrice] directly.
        /// </summary>
        public async Task<bool> SaveBookingPriceAsync(MyReservationTotalBookingPrice bookingPrice)
        {
            var localMachineSource = BlobCache.LocalMachine;
            bool hasBookingPriceCacheList = true;
            if (bookingPrice != null)
            {
                List<MyReservationTotalBookingPrice> bookingPriceList;
                try
                {
                    bookingPriceList =
                        await localMachineSource.GetOrCreateObject<List<MyReservationTotalBookingPrice>>(Utility.GetLocalizedKey(Keys.TotalBookingPrice), () =>
                        {
                            hasBookingPriceCacheList = false;
                            return new List<MyReservationTotalBookingPrice> { bookingPrice };
                        }, DateTime.UtcNow.AddYears(1));
                    if (bookingPriceList == null)
                        bookingPriceList = new List<MyReservationTotalBookingPrice>();
                    
                    // When the factory ran, the list already holds bookingPrice, so adding it
                    // again would duplicate it.
                    if (hasBookingPriceCacheList)
                    {
                        foreach (var item in bookingPriceList.ToArray())
                        {
                            if (item.PNR == bookingPrice.PNR)
                            {
                                bookingPriceList.Remove(item);
                                break;
                            }
                        }
                        // Appending means a replaced entry moves to the end of the list.
                        bookingPriceList.Add(bookingPrice);

                    }
                }
                catch (Exception)
                {
                    throw;
                }

                try
                {
                    await localMachineSource.Invalidate(Utility.GetLocalizedKey(Keys.TotalBookingPrice));

                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", bookingPriceList);
                }

                // This uses the same invalidate-then-create sequence as DeleteBookingPriceAsync;
                // read errors above are rethrown, while a failed Invalidate is only logged.
                await localMachineSource.GetOrCreateObject(Utility.GetLocalizedKey(Keys.TotalBookingPrice), () => bookingPriceList, DateTime.UtcNow.AddYears(1));
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
