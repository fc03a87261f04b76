/*
 * Keeps a list of booking price breakdowns in Akavache's LocalMachine cache under one key, each
 * write expiring 30 days later. The read method returns the stored list or an empty one. The save
 * method reads the same list, removes entries with the incoming PNR, appends the incoming
 * breakdown, then writes the list back by invalidating the key and recreating it. In both methods
 * a flag set by the factory closure tells whether GetOrCreateObject found a stored list.
 */
using Akavache;
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public class BookingPriceBreakDown : IBookingPriceBreakDown
    {
        public async Task<List<BookingPriceList>> GetBookingPriceBreakDownAsync()
        {
            bool hasBookingPriceBreakDownCacheList = true;
            Func<List<BookingPriceList>> createBookingPriceBreakDown = () =>
            {
                hasBookingPriceBreakDownCacheList = false;
                return new List<BookingPriceList>();
            };
            // On a miss this stores the factory's empty list with a 30-day expiry, so later calls
            // find it.
            var defaultItineraryPrice =await Akavache.JsonSerializationMixin.GetOrCreateObject
                 <List<BookingPriceList>>(BlobCache.LocalMachine, Keys.BookingPriceBreakDown, () =>
                 {
                     return createBookingPriceBreakDown();
                 },DateTimeOffset
                 .Now.AddDays(30));
            // A miss or a null stored value both give a fresh empty list, so callers never get
            // null.
            if (hasBookingPriceBreakDownCacheList && defaultItineraryPrice != null)
                return defaultItineraryPrice;
            return new List<BookingPriceList>();
        }

        public async Task SaveBookingPriceBreakDownAsync(BookingPriceList fareBreakDowns)
        {
            var localMachine = BlobCache.LocalMachine;
            bool hasBookingPriceBreakDownCacheList = true;
            // On a miss the factory stores a one-item list with the new breakdown and clears the
            // flag, so the merge below is skipped.
            Func<List<BookingPriceList>> createBookingPriceBreakDown = () =>
            {
                hasBookingPriceBreakDownCacheList = false;
                return new List<BookingPriceList>() { fareBreakDowns };
            };
            var myBookingPriceList = await Akavache.JsonSerializationMixin.GetOrCreateObject
                <List<BookingPriceList>>(localMachine, Keys.BookingPriceBreakDown, () =>
                {
                    return createBookingPriceBreakDown();
                }, DateTimeOffset
                .Now.AddDays(30));
           
            if (hasBookingPriceBreakDownCacheList)
            {
                try
                {
                    // Iterates a copy so items can be removed from the list inside the loop.
                    foreach (var item in myBookingPriceList?.ToArray())
                    {
                        if (item != null &&  item.PNR == fareBreakDowns.PNR)
                        {
                            // Stored entries the new breakdown lacks. Example: stored [A, B] and
                            // new [A] give [B], so the stored item is dropped and the new one is
                            // kept unchanged. Stored [A] and new [A, B] give nothing, so the new
                            // one takes the stored [A].
                            var bookingPriceChange = item.bookingBreakDownPNRs.Except(fareBreakDowns.bookingBreakDownPNRs).ToList();
                            if (bookingPriceChange != null && bookingPriceChange.Count > 0)
                            {
                                myBookingPriceList.Remove(item);
                                // A replacement ends the scan, while the else path keeps going and
                                // removes every later entry with this PNR.
                                break;
                            }
                            else
                            {
                                fareBreakDowns.bookingBreakDownPNRs = item.bookingBreakDownPNRs;
                                myBookingPriceList.Remove(item);
                            }
                            
                        }
                    }
                }
                catch (Exception e)
                {
                    Utility.ErrorLog(e, $"{this.GetType().FullName}.{this.GetType().Name }", fareBreakDowns);
                }
                myBookingPriceList.Add(fareBreakDowns);

                try
                {
                    // Invalidating makes the next GetOrCreateObject miss, so its factory writes
                    // the merged list with a new expiry.
                    await localMachine.Invalidate(Keys.BookingPriceBreakDown);
                }
                catch (Exception e)
                {
                    Utility.ErrorLog(e, $"{this.GetType().FullName}.{this.GetType().Name }", fareBreakDowns);
                }
                    
                await Akavache.JsonSerializationMixin.GetOrCreateObject
                        <List<BookingPriceList>>(localMachine, Keys.BookingPriceBreakDown, () =>
                        {
                            return myBookingPriceList;
                        }, DateTimeOffset
                        .Now.AddDays(30));
            }
        }
    }
}
