/*
 * Stores tax lines per booking and reads the cached tax list from Akavache's local machine cache,
 * falling back to an empty list.
 */
using Akavache;
using Akavache.Sqlite3.Internal;
using DallaVex.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class MyReservationTax : ITax
    {
        [PrimaryKey]
        [AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Indexed so rows can be found by booking.
        /// </summary>
        [Indexed]
        public long BookingId { get; set; }

        public string Name { get; set; }

        public double Price { get; set; }

        public string Currency { get; set; }

        public string PassengerType { get; set; }

        public async Task<List<MyReservationTax>> GetTaxesAsync()
        {
            var hasTaxesCacheList = true;
            // If the key is missing, the factory runs, clears the flag, and its empty list is
            // stored for a year. The flag stays true only when an entry already existed.
            var cache = await BlobCache.LocalMachine.GetOrCreateObject(Utility.GetLocalizedKey(Keys.Tax),
                () =>
                {
                    hasTaxesCacheList = false;
                    return new List<MyReservationTax>();
                }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));

            if (hasTaxesCacheList && cache != null)
                return cache;

            return new List<MyReservationTax>();
        }
    }
}
