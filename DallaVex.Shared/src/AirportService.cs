/*
 * Builds the airport lists that a trip search shows, and keeps the user's favorite and recent
 * picks in the Akavache LocalMachine cache. GetAllAirportsAsync reads the localized airport cache
 * and refetches through GetRemoteAirportAsync when the entry is stale or empty. GetDepartureAsync
 * and GetArrivalAsync narrow that list by the one-way flags, and the combinability filters then
 * drop airports that the chosen other end disallows. The public WithFavorite methods merge the
 * narrowed list with the cached favorite and recent lists and attach display colors. The Cache
 * methods rewrite those cached lists by invalidating the key and storing the new list, and most
 * failures are logged and turned into an empty response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akavache;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using System.Reactive.Linq;

namespace DallaVex.Shared
{
    /// <summary>
    /// Holds one IApiService, which only the remote fetch uses; the cache is reached through the
    /// static BlobCache.LocalMachine, so every instance reads and writes the same stored lists.
    /// </summary>
    public class AirportService : IAirportService
    {
        #region Property
        /// <summary>
        /// Counts the empty airport results seen by GetAllAirportsAsync over this instance's life;
        /// it is set only in the constructor, and refetching stops once it reaches 3.
        /// </summary>
        private int index;
        private readonly IApiService apiService;
        #endregion

        /// <summary>
        /// index starts at 0, so GetAllAirportsAsync gets its full number of retries on a fresh
        /// instance.
        /// </summary>
        public AirportService(IApiService service)
        {
            index = 0;
            apiService = service;
        }

        /// <summary>
        /// Returns the list stored under Keys.FavoriteAirports, with each airport copied into a new
        /// Airport that carries display colors; unlike the departure and arrival variants, it never
        /// calls the API.
        /// </summary>
        public async Task<AirportsResponse> GetAllAirportListWithFavoriteAsync(Priority priority, string authorization)
        {
            List<Airport> airportList = new List<Airport>();
            try
            {
                // Returns an empty response when the key is missing or holds no airports, so the
                // loop below is skipped and an empty list comes back.
                AirportsResponse airportCached = await GetCacheFavoriteAirportsAsync();
                    if (airportCached != null && airportCached?.AirportList != null)
                    {
                        // Colors are chosen per item: favorites get the second pair of hex values
                        // and everything else the first pair; the Airport constructor takes the
                        // price text color before the sort-character color.
                        string LableSortFirstCharColor = "D8D8D8";
                        string LabelPriceTextColor = "000000";
                        foreach (var item in airportCached.AirportList)
                        {
                            if (item.IsFavorite)
                            {
                                LableSortFirstCharColor = "FFBF00";
                                LabelPriceTextColor = "517842";
                            }
                            else
                            {
                                LableSortFirstCharColor = "D8D8D8";
                                LabelPriceTextColor = "000000";
                            }
                            airportList.Add(new Airport(item, LabelPriceTextColor, LableSortFirstCharColor));

                        }
                    }
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by the cache read, is logged, and the list
                // built so far is returned instead of an exception.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return new AirportsResponse() { AirportList = airportList };
        }

        #region Public Methods
        /// <summary>
        /// Merges three sources: the recent list, the departure favorites and the filtered
        /// departure list. Only airports in the filtered list are returned; favorites and recents
        /// that are not in it are dropped, and each returned item takes IsFavorite, the recent
        /// fields and its colors from the other two.
        /// </summary>
        public async Task<AirportsResponse> GetDepartureAirportListWithFavoriteAsync(Priority priority, Airport selecteFavoriteAirport, string authorization)
        {
            List<Airport> airportList = new List<Airport>();
            try
            {
                // Recent entries are read first so that their IsRecent and RecentSelectedTime can
                // be copied onto matching airports; a missing cache key yields an empty list, not
                // null.
                AirportsResponse airports = await GetOnlyRecentAirportsAsync(priority, selecteFavoriteAirport);
                var airportCache = await GetOnlyFavoriteDepartureAirportAsync(priority, selecteFavoriteAirport);
                var result = await GetDepartureAirportsAsync(priority, selecteFavoriteAirport, authorization);
                if (result != null && result?.AirportList != null)
                {
                    string LableSortFirstCharColor = "D8D8D8";
                    string LabelPriceTextColor = "000000";
                    foreach (var airport in result.AirportList)
                    {
                        // GetOnlyFavoriteDepartureAirportAsync always returns a non-null list,
                        // empty when nothing is stored, so this branch runs for every airport and
                        // sets the colors again each time. Codes are matched exactly here, without
                        // trimming.
                        if (airportCache?.AirportList != null)
                        {
                            // Example: if the favorites hold an entry with code AAA and IsFavorite
                            // true, the AAA airport in the result is marked favorite and colored;
                            // an AAA entry stored with IsFavorite false leaves it unmarked.
                            if (airportCache.AirportList.Where(x => x.AirportCode == airport.AirportCode).FirstOrDefault()?.IsFavorite == true)
                            {
                                airport.IsFavorite = true;
                                LableSortFirstCharColor = "FFBF00";
                                LabelPriceTextColor = "517842";
                            }
                            else
                            {
                                airport.IsFavorite = false;
                                LableSortFirstCharColor = "D8D8D8";
                                LabelPriceTextColor = "000000";
                            }
                        }
                        if (airports != null && airports?.AirportList != null)
                        {
                            // The first recent entry with the same code supplies the recent flag
                            // and time; airports that were never picked keep whatever values the
                            // API list gave them.
                            var removeRecentItem = airports.AirportList
                                                                .Where(item => item.AirportCode == airport.AirportCode).FirstOrDefault();
                            if (removeRecentItem != null)
                            {
                                airport.IsRecent = removeRecentItem.IsRecent;
                                airport.RecentSelectedTime = removeRecentItem.RecentSelectedTime;
                            }
                        }
                        // The API object, now carrying its favorite and recent fields, is copied
                        // together with the color pair chosen for this iteration.
                        airportList.Add(new Airport(airport, LabelPriceTextColor, LableSortFirstCharColor));

                    }
                }
                airports = null;
                airportCache = null;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return new AirportsResponse() { AirportList = airportList };
        }

        /// <summary>
        /// Mirrors the departure method for the arrival side: it reads the arrival favorites and
        /// filters with GetArrivalAirportsAsync, using the same exact-code matching and color
        /// rules.
        /// </summary>
        public async Task<AirportsResponse> GetArrivalAirportListWithFavoriteAsync(Priority priority, Airport selecteFavoriteAirport, string authorization)
        {
            List<Airport> airportList = new List<Airport>();
            try
            {
                AirportsResponse airports = await GetOnlyRecentAirportsAsync(priority, selecteFavoriteAirport);
                var airportCache = await GetOnlyFavoriteArrivalAirportAsync(priority, selecteFavoriteAirport);
                var result = await GetArrivalAirportsAsync(priority, selecteFavoriteAirport, authorization);
                if (result != null && result?.AirportList != null)
                {
                    string LableSortFirstCharColor = "D8D8D8";
                    string LabelPriceTextColor = "000000";
                    foreach (var airport in result.AirportList)
                    {
                        if (airportCache?.AirportList != null)
                        {
                            if (airportCache.AirportList.Where(x => x.AirportCode == airport.AirportCode).FirstOrDefault()?.IsFavorite == true)
                            {
                                airport.IsFavorite = true;
                                LableSortFirstCharColor = "FFBF00";
                                LabelPriceTextColor = "517842";
                            }
                            else
                            {
                                airport.IsFavorite = false;
                                LableSortFirstCharColor = "D8D8D8";
                                LabelPriceTextColor = "000000";
                            }
                        }
                        if (airports != null && airports?.AirportList != null)
                        {
                            var removeRecentItem = airports.AirportList
                                                                .Where(item => item.AirportCode == airport.AirportCode).FirstOrDefault();
                            if (removeRecentItem != null)
                            {
                                airport.IsRecent = removeRecentItem.IsRecent;
                                airport.RecentSelectedTime = removeRecentItem.RecentSelectedTime;
                            }
                        }
                        airportList.Add(new Airport(airport, LabelPriceTextColor, LableSortFirstCharColor));

                    }
                }
                airports = null;
                airportCache = null;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return new AirportsResponse() { AirportList = airportList };
        }

        /// <summary>
        /// Reads the departure favorites stored under Keys.DepartureFavoriteAirport, sorted by
        /// English name. A missing key makes GetObject throw; the inner catch swallows that without
        /// logging and an empty list is returned, so callers never get a null AirportList from
        /// here.
        /// </summary>
        public async Task<AirportsResponse> GetOnlyFavoriteDepartureAirportAsync(Priority priority, Airport selectedArrivalAirport)
        {
            var airportList = new List<Airport>();
            try
            {
                var connection = BlobCache.LocalMachine;
                try
                {
                    var favoriteAirports = await connection.GetObject<List<Airport>>(Keys.DepartureFavoriteAirport);
                    return new AirportsResponse() { AirportList = favoriteAirports.OrderBy(x => x.AirportNameEN).ToList() };
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return new AirportsResponse() { AirportList = airportList };
        }

        /// <summary>
        /// Same as the departure variant, but reads Keys.ArrivalFavoriteAirport.
        /// </summary>
        public async Task<AirportsResponse> GetOnlyFavoriteArrivalAirportAsync(Priority priority, Airport selectedDepartureAirport)
        {
            var airportList = new List<Airport>();
            try
            {
                var connection = BlobCache.LocalMachine;
                try
                {
                    var favoriteAirports = await connection.GetObject<List<Airport>>(Keys.ArrivalFavoriteAirport);
                    return new AirportsResponse() { AirportList = favoriteAirports.OrderBy(x => x.AirportNameEN).ToList() };
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return new AirportsResponse() { AirportList = airportList };
        }

        /// <summary>
        /// Recent airports come back newest first by RecentSelectedTime; as with the favorites, a
        /// missing key or a failed read gives an empty list without a log entry.
        /// </summary>
        public async Task<AirportsResponse> GetOnlyRecentAirportsAsync(Priority priority, Airport selectedDepartureAirport)
        {
            var airportList = new List<Airport>();
            try
            {
                var connection = BlobCache.LocalMachine;
                try
                {
                    var recentAirports = await connection.GetObject<List<Airport>>(Keys.RecentlySearchedAirport);
                    return new AirportsResponse() { AirportList = recentAirports.OrderByDescending(x => x.RecentSelectedTime).ToList() };
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return new AirportsResponse() { AirportList = airportList };
        }

        /// <summary>
        /// Updates the stored departure favorites after one toggle: when selectedAirport.IsFavorite
        /// is false, every entry with its code is removed, otherwise the airport is appended to the
        /// stored list. The result is written back under the same key with a one-year expiry and
        /// returned.
        /// </summary>
        public async Task<List<Airport>> CacheFavoriteDepartureAirportsAsync(Airport selectedAirport)
        {
            var airportsWithFavoriteCache = new List<Airport>();
            try
            {
                var connection = BlobCache.LocalMachine;
                List<Airport> dataDictionary = new List<Airport>();
                try
                {
                    // When the key does not exist yet, GetObject throws, the failure is logged and
                    // dataDictionary stays the empty list, so the first favorite starts a new
                    // list.
                    dataDictionary = await connection.GetObject<List<Airport>>(Keys.DepartureFavoriteAirport);
                }
                catch (Exception EX)
                {
                    Utility.ErrorLog(EX, GetType().FullName + "." + GetType().Name);
                }

                // Example: stored [AAA, BBB] with BBB arriving with IsFavorite false gives [AAA];
                // CCC arriving with IsFavorite true gives [AAA, BBB, CCC].
                if (!selectedAirport.IsFavorite)
                    airportsWithFavoriteCache = dataDictionary.Where(item => item.AirportCode != selectedAirport.AirportCode).ToList();
                else
                {
                    airportsWithFavoriteCache = dataDictionary;
                    airportsWithFavoriteCache.Add(selectedAirport);
                }
                try
                {
                    // Invalidate removes the entry so that GetOrCreateObject below finds no value,
                    // runs its factory and stores the new list; if the removal failed and the
                    // entry remained, GetOrCreateObject would return the old stored list instead.
                    await connection.Invalidate(Keys.DepartureFavoriteAirport);
                }
                catch (Exception EX)
                {
                    Utility.ErrorLog(EX, GetType().FullName + "." + GetType().Name);
                }
                // The factory result is both stored for one year and returned to the caller.
                return await connection.GetOrCreateObject(Keys.DepartureFavoriteAirport, () => airportsWithFavoriteCache, DateTimeOffset.Now.AddYears(1));

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return airportsWithFavoriteCache;
        }

        /// <summary>
        /// Arrival counterpart of CacheFavoriteDepartureAirportsAsync, working on
        /// Keys.ArrivalFavoriteAirport with the same remove-or-append rule and the same
        /// invalidate-then-create write.
        /// </summary>
        public async Task<List<Airport>> CacheFavoriteArrivalAirportsAsync(Airport selectedAirport)
        {
            var airportsWithFavoriteCache = new List<Airport>();
            try
            {
                var connection = BlobCache.LocalMachine;
                List<Airport> dataDictionary = new List<Airport>();
                try
                {
                    dataDictionary = await connection.GetObject<List<Airport>>(Keys.ArrivalFavoriteAirport);
                }
                catch (Exception EX)
                {
                    Utility.ErrorLog(EX, GetType().FullName + "." + GetType().Name);
                }

                if (!selectedAirport.IsFavorite)
                    airportsWithFavoriteCache = dataDictionary.Where(item => item.AirportCode != selectedAirport.AirportCode).ToList();
                else
                {
                    airportsWithFavoriteCache = dataDictionary;
                    airportsWithFavoriteCache.Add(selectedAirport);
                }
                try
                {
                    await connection.Invalidate(Keys.ArrivalFavoriteAirport);
                }
                catch (Exception EX)
                {
                    Utility.ErrorLog(EX, GetType().FullName + "." + GetType().Name);
                }
                return await connection.GetOrCreateObject(Keys.ArrivalFavoriteAirport, () => airportsWithFavoriteCache, DateTimeOffset.Now.AddYears(1));

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
            return airportsWithFavoriteCache;
        }
        /// <summary>
        /// Records a pick in the recent list: any earlier entry with the same code is removed and
        /// the selected airport is appended, so each code appears once and carries the newest
        /// object. Ordering is left to GetOnlyRecentAirportsAsync, which sorts by
        /// RecentSelectedTime.
        /// </summary>
        public async Task<List<Airport>> CacheRecentAirportsAsync(Airport selectedAirport)
        {
            var airportsCache = new List<Airport>();
            try
            {
                var connection = BlobCache.LocalMachine;
                List<Airport> dataDictionary = new List<Airport>();
                try
                {
                    dataDictionary = await connection.GetObject<List<Airport>>(Keys.RecentlySearchedAirport);
                }
                catch (Exception EX)
                {
                    Utility.ErrorLog(EX, GetType().FullName + "." + GetType().Name);
                }

                // Example: stored [AAA, BBB] with AAA selected again gives [BBB, AAA]; when the
                // key is missing, the filter runs on the empty list and the result is just [AAA].
                dataDictionary = dataDictionary.Where(item => item.AirportCode != selectedAirport.AirportCode).ToList();
                airportsCache.AddRange(dataDictionary);
                airportsCache.Add(selectedAirport);
                try
                {
                    await connection.Invalidate(Keys.RecentlySearchedAirport);
                }
                catch (Exception EX)
                {
                    Utility.ErrorLog(EX, GetType().FullName + "." + GetType().Name, airportsCache);
                }
                return await connection.GetOrCreateObject(Keys.RecentlySearchedAirport, () => airportsCache, DateTimeOffset.Now.AddYears(1));

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airportsCache);
            }
            return airportsCache;
        }
        /// <summary>
        /// Removes one airport from the recent list by code and stores the remainder with the same
        /// invalidate-then-create sequence; a code that is not present leaves the contents
        /// unchanged, but the entry is still rewritten.
        /// </summary>
        public async Task<List<Airport>> ClearCacheRecentAirportsAsync(Airport selectedAirport)
        {
            var airportsCache = new List<Airport>();
            try
            {
                var connection = BlobCache.LocalMachine;
                List<Airport> dataDictionary = new List<Airport>();
                try
                {
                    dataDictionary = await connection.GetObject<List<Airport>>(Keys.RecentlySearchedAirport);
                }
                catch (Exception EX)
                {
                    Utility.ErrorLog(EX, GetType().FullName + "." + GetType().Name);
                }

                dataDictionary = dataDictionary.Where(item => item.AirportCode != selectedAirport.AirportCode).ToList();
                airportsCache.AddRange(dataDictionary);
                try
                {
                    await connection.Invalidate(Keys.RecentlySearchedAirport);
                }
                catch (Exception EX)
                {
                    Utility.ErrorLog(EX, GetType().FullName + "." + GetType().Name, airportsCache);
                }
                return await connection.GetOrCreateObject(Keys.RecentlySearchedAirport, () => airportsCache, DateTimeOffset.Now.AddYears(1));

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airportsCache);
            }
            return airportsCache;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Reads Keys.FavoriteAirports through GetOrCreateObject. The factory sets
        /// hasFavoriteCacheList to false, which tells a freshly created entry apart from a stored
        /// one; when nothing was stored, an empty AirportsResponse is saved for 30 days and a new
        /// empty response is returned. Exceptions are not caught here and reach the caller's catch.
        /// </summary>
        private async Task<AirportsResponse> GetCacheFavoriteAirportsAsync()
        {

            var hasFavoriteCacheList = true;
            var connection = BlobCache.LocalMachine;
            Func<AirportsResponse> createFavorite = () =>
            {
                hasFavoriteCacheList = false;
                return new AirportsResponse();
            };
            var airports = await connection.GetOrCreateObject(Keys.FavoriteAirports, () => createFavorite(), DateTimeOffset.Now.AddDays(30));
            if (hasFavoriteCacheList)
            {
                // A stored response with a null or empty list is treated the same as a missing
                // one.
                if (airports != null && airports?.AirportList?.Count > 0)
                {
                    return airports;
                }
            }
            return new AirportsResponse();
        }

        /// <summary>
        /// Returns the departure list, narrowed by the airport already picked for arrival; codes
        /// are compared after trimming, so an entry coded " AAA " counts as AAA. Without the rule,
        /// only the selected airport itself is removed.
        /// </summary>
        private async Task<AirportsResponse> GetDepartureAirportsAsync(Priority priority, Airport selectedArrivalAirport, string authorization)
        {
            AirportsResponse airports = new AirportsResponse();
            try
            {
                // Bind the departure airports with enabling arrival airports if exists
                // Because in TravelOptionArrivalDeparture, the SelectedAirport always the same and a combinablity rule between us may already know.
                // In general, we just need to have all airports as listing on UI. But for arrival saved airport, the parameter brings here.
                airports = await GetDepartureAsync(priority, authorization);
                // A null selected airport, or one without the rule, goes to the else branch.
                if (selectedArrivalAirport?.HasDepartureCombinablityRule ?? false) //Do the implicit or condition
                {
                    // Only bind to the basic airports and the saved arrival airport
                    var selectedAirportArrivals = await GetArrivalAsync(priority, authorization);
                    // The selected airport is looked up again in the arrival list rather than
                    // taken from the parameter, so its disallowed codes come from the current
                    // airport data.
                    var arrivalAirport = selectedAirportArrivals?.AirportList?.Where(item => item.AirportCode?.Trim() == selectedArrivalAirport?.AirportCode?.Trim()).FirstOrDefault();

                    // Example: arrival XYZ whose entry disallows [AAA] gets its own code added,
                    // giving [AAA, XYZ], and both are removed from the departures. When the
                    // disallowed list is null or empty, nothing is filtered, not even XYZ itself.
                    if (arrivalAirport?.DepartureAirportDisalowedCodes?.Count > 0)
                    {
                        arrivalAirport.DepartureAirportDisalowedCodes.Add(selectedArrivalAirport.AirportCode);
                        airports.AirportList = airports.AirportList.Where(item => !arrivalAirport.DepartureAirportDisalowedCodes.Any(item2 => item2?.Trim() == item.AirportCode?.Trim())).ToList();
                    }
                }
                else
                {
                    // Only bind the basic airports
                    airports.AirportList = airports?.AirportList?.Where(item => item.AirportCode?.Trim() != selectedArrivalAirport?.AirportCode?.Trim()).ToList();
                }
            }
            catch (Exception ex)
            {
                // Whatever airports holds at that point is logged and then returned.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airports);
            }
            return airports;
        }

        /// <summary>
        /// Keeps airports that may be used for departure: those with neither one-way flag, and
        /// those flagged departure-only, so arrival-only ones are dropped. If the full list is
        /// null, the response keeps its default AirportList.
        /// </summary>
        private async Task<AirportsResponse> GetDepartureAsync(Priority priority, string authorization)
        {
            var airportsResponse = new AirportsResponse();
            try
            {
                var allAirports = await GetAllAirportsAsync(priority, authorization);
                if (allAirports?.AirportList != null)
                {
                    airportsResponse.AirportList = new List<Airport>();
                    airportsResponse.AirportList = allAirports.AirportList.Where(item => (!item.IsArrivalAirportOnly && !item.IsDepartureAirportOnly) || item.IsDepartureAirportOnly)?.ToList();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airportsResponse);
            }
            return airportsResponse;
        }

        /// <summary>
        /// Arrival twin of GetDepartureAirportsAsync: the selected departure airport's entry in the
        /// departure list supplies ArrivalAirportDisalowedCodes, and its own code is added before
        /// filtering; without the rule, only the selected airport is removed, by trimmed code.
        /// </summary>
        private async Task<AirportsResponse> GetArrivalAirportsAsync(Priority priority, Airport selectedDepartureAirport, string authorization)
        {
            AirportsResponse airports = new AirportsResponse();
            try
            { // Bind the arrival airports with enabling departure airports if exists
                  // Because in TravelOptionArrivalDeparture, the SelectedAirport always the same and a combinablity rule between us may already know.
                  // In general, we just need to have all airports as listing on UI. But for arrival saved airport, the parameter brings here.
                airports = await GetArrivalAsync(priority, authorization);
                if (selectedDepartureAirport?.HasArrivalCombinablityRule ?? false) //Do the implicit or condition
                {
                    // Only bind to the basic airports and the saved departure airport
                    var selectedAirportDepartures = await GetDepartureAsync(priority, authorization);
                    var departureAirport = selectedAirportDepartures?.AirportList?.Where(item => item.AirportCode?.Trim() == selectedDepartureAirport?.AirportCode?.Trim()).FirstOrDefault();

                    if (departureAirport?.ArrivalAirportDisalowedCodes?.Count > 0)
                    {
                        departureAirport.ArrivalAirportDisalowedCodes.Add(selectedDepartureAirport.AirportCode);
                        airports.AirportList = airports.AirportList.Where(item => !departureAirport.ArrivalAirportDisalowedCodes.Any(item2 => item2?.Trim() == item.AirportCode?.Trim())).ToList();
                    }

                }
                else
                {
                    // Only bind the basic airports

                    airports.AirportList = airports?.AirportList?.Where(item => item.AirportCode?.Trim() != selectedDepartureAirport?.AirportCode?.Trim()).ToList();
                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airports);
            }
            return airports;
        }

        /// <summary>
        /// Keeps airports that may be used for arrival: those with neither one-way flag, and those
        /// flagged arrival-only.
        /// </summary>
        private async Task<AirportsResponse> GetArrivalAsync(Priority priority, string authorization)
        {
            AirportsResponse airportsResponse = new AirportsResponse();
            try
            {
                var allAirports = await GetAllAirportsAsync(priority, authorization);
                if (allAirports?.AirportList != null)
                {
                    airportsResponse.AirportList = new List<Airport>();
                    airportsResponse.AirportList = allAirports.AirportList.Where(item => (!item.IsArrivalAirportOnly && !item.IsDepartureAirportOnly) || item.IsArrivalAirportOnly)?.ToList();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airportsResponse);
            }
            return airportsResponse;
        }

        /// <summary>
        /// Looks the airport code up in the service's airport list: StatusAPI is Success when the
        /// code is listed, and Airports carries the whole list so that the other end of a trip can
        /// be found in it too.
        /// </summary>
        public async Task<AirportResponse> GetAirport(Priority priority, string airportCode, string authorization)
        {
            AirportResponse airportResponse = new AirportResponse();
            try
            {
                // Goes straight to the remote service and skips the airport cache, so offline the
                // list is empty and StatusAPI is ERROR.
                var airports = await GetRemoteAirportAsync(priority, authorization);
                airportResponse.Airports = airports?.AirportList ?? new List<Airport>();
                // The code comparison ignores case and tolerates null entries, so "aaa" matches an
                // airport coded "AAA"; no trimming is done here.
                airportResponse.StatusAPI = airportResponse.Airports.Any(a => string.Equals(a?.AirportCode, airportCode, StringComparison.OrdinalIgnoreCase))
                    ? Enum.GetName(typeof(OperationStatus), OperationStatus.Success)
                    : Enum.GetName(typeof(OperationStatus), OperationStatus.ERROR);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airportResponse);
            }
            return airportResponse;
        }

        /// <summary>
        /// Returns the airport list for the current localized cache key and fetches from the API
        /// when the cached copy is older than Settings.Current.CacheRefreshTimeInMinutes.
        /// </summary>
        public async Task<AirportsResponse> GetAllAirportsAsync(Priority priority, string authorization)
        {
            var connection = BlobCache.LocalMachine;
            AirportsResponse airports = new AirportsResponse();
            try
            {
                // GetAndFetchLatest emits the cached entry first and, when the predicate finds it
                // stale, the fetched one after it. With a 60-minute setting, an entry stored 90
                // minutes ago is emitted and a fetch starts, while one stored 30 minutes ago is
                // emitted alone. With no cached entry, only the fetched value is emitted.
                var cachedAirports = connection.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.Airport), () => GetRemoteAirportAsync(priority, authorization), offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0));
                cachedAirports.Subscribe(airportList => airports = airportList);
                // Only the first emission is awaited, so a stale cached list is returned as it is
                // while the refresh goes on.
                airports = await cachedAirports.FirstOrDefaultAsync();
                // An empty or missing list is not kept: the key is invalidated so that the next
                // read fetches again.
                if (airports == null || airports?.AirportList == null || airports?.AirportList?.Count == 0)
                {
                    try
                    {
                        await connection.Invalidate(Utility.GetLocalizedKey(Keys.Airport));
                        // Example: the first empty result sets index to 1 and retries, the second
                        // sets it to 2 and retries, and the third sets it to 3 and stops. Since
                        // index is set only in the constructor, later empty results on this
                        // instance are returned without a retry.
                        index++;
                        if (index < 3)
                        {
                            // we try just for 3 times to get airport list from API
                            airports = await GetAllAirportsAsync(Priority.UserInitiated, authorization);//recursevly calling again API for airport list
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airports);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airports);
            }
            return airports;
        }
        #endregion

        #region Remote

        /// <summary>
        /// Picks the Fusillade priority lane on apiService that matches priority, defaulting to
        /// UserInitiated, and runs the request through a Polly retry policy. When CrossConnectivity
        /// reports no connection, no request is made and the empty response created at the start is
        /// returned.
        /// </summary>
        private async Task<AirportsResponse> GetRemoteAirportAsync(Priority priority, string authorization)
        {
            AirportsResponse airports = new AirportsResponse();
            try
            {
                Func<Task<AirportsResponse>> getAirportsTask;
                switch (priority)
                {
                    case Priority.Background:
                        getAirportsTask = () => apiService.Background.GetAirports(authorization);
                        break;
                    case Priority.UserInitiated:
                        getAirportsTask = () => apiService.UserInitiated.GetAirports(authorization);
                        break;
                    case Priority.Speculative:
                        getAirportsTask = () => apiService.Speculative.GetAirports(authorization);
                        break;
                    default:
                        getAirportsTask = () => apiService.UserInitiated.GetAirports(authorization);
                        break;
                }

                // Only System.Net.WebException triggers a retry; any other exception, or a
                // WebException after the fifth retry, reaches the catch below and yields the empty
                // response.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Each attempt sends a new request; retries wait 2, 4, 8, 16 and 32 seconds
                    // after attempts 1 to 5.
                    airports = await Policy
                                 .Handle<System.Net.WebException>()
                                 .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                                 .ExecuteAsync(async () =>
                                 {
                                     return await getAirportsTask();
                                 });
                }

            }
            catch (Exception ex)
            {
                // airports still holds the empty response here, since it is assigned only when a
                // request succeeds.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, airports);
            }
            return airports;
        }

        #endregion
    }
}
