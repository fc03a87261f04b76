/*
 * Keeps a list of reservations in Akavache's LocalMachine blob cache under one key with a 30-day
 * expiry. Reading returns the cached list, or an empty one when nothing was cached. Saving loads
 * the list, drops entries with the same reloc, appends the new reservation, invalidates the key
 * and writes the list back. Each method learns whether the list came from the cache through a flag
 * that only its factory clears.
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
    public class MyReservationList : IReservarion
    {
        public async Task<List<PnrInitializeSeats>> GetReservationValuesAsync()
        {

            // Stays true unless GetOrCreateObject has to call the factory because the key held
            // nothing.
            bool hasReservationCacheList = true;

            Func<List<PnrInitializeSeats>> createReservation = () =>
            {
                hasReservationCacheList = false;
                return new List<PnrInitializeSeats>();
            };

            // The expiry is the UTC clock plus 30 days, with the kind cleared and the local UTC
            // offset attached.
            List<PnrInitializeSeats> reservationList
                = await Akavache.BlobCache.LocalMachine.GetOrCreateObject(Keys.ReservationValue, () => createReservation(), new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddDays(30), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));

            if (hasReservationCacheList && reservationList != null)
            {
                return reservationList;
            }

            return new List<PnrInitializeSeats>();

        }
        public async Task SaveReservationAsync(PnrInitializeSeats reservation)
        {
            Akavache.IBlobCache cache = Akavache.BlobCache.LocalMachine;
            bool hasReservationCacheList = true;

            // With nothing cached, the stored list holds only the new reservation and the merge
            // below is skipped.
            Func<List<PnrInitializeSeats>> createReservation = () =>
            {
                hasReservationCacheList = false;
                return new List<PnrInitializeSeats>() { reservation };
            };
            List<PnrInitializeSeats> myReservation = await cache.GetOrCreateObject(Keys.ReservationValue, () => createReservation(), new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddDays(30), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));

            if (hasReservationCacheList)
            {
                try
                {
                    // Loops over a copy so entries can be removed from the list during the loop.
                    foreach (var res in myReservation?.ToArray())
                    {
                        if (res != null)
                        {

                            if (res.reloc == reservation.reloc)
                            {
                                // The relocs are equal here, so Except yields no characters and
                                // every matching entry gets removed.
                                List<char> differCharactors = res.reloc.Except(reservation.reloc).ToList();
                                if (differCharactors != null && differCharactors.Count > 0)
                                {
                                    myReservation.Remove(res);
                                    break;
                                }

                                myReservation.Remove(res);


                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // A logged error still lets the reservation be added and saved.
                    Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", reservation);
                }
                myReservation.Add(reservation);

                try
                {
                    // Without this removal, GetOrCreateObject would return the old cached list
                    // instead of storing the updated one.
                    await cache.Invalidate(Keys.ReservationValue);
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", reservation);
                }

                await cache.GetOrCreateObject(Keys.ReservationValue, () => myReservation, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddDays(30), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
            }


        }


    }
}
