// Stand-in for Akavache's JsonSerializationMixin and RelativeTimeMixin (Akavache is not served by
// NuGet here): objects go into the cache as JSON (Newtonsoft.Json) under their key, and come back
// the same way; a missing key errors with KeyNotFoundException.
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Akavache
{
    public static class JsonSerializationMixin
    {
        static JsonSerializerSettings Settings(IBlobCache blobCache)
        {
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None };
            switch (blobCache.ForcedDateTimeKind ?? BlobCache.ForcedDateTimeKind)
            {
                case DateTimeKind.Local:
                    settings.DateTimeZoneHandling = DateTimeZoneHandling.Local;
                    break;
                case DateTimeKind.Utc:
                    settings.DateTimeZoneHandling = DateTimeZoneHandling.Utc;
                    break;
                case DateTimeKind.Unspecified:
                    settings.DateTimeZoneHandling = DateTimeZoneHandling.Unspecified;
                    break;
            }
            return settings;
        }

        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            byte[] data;
            try
            {
                data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, Settings(blobCache)));
            }
            catch (Exception ex)
            {
                return Observable.Throw<Unit>(ex);
            }
            return blobCache.Insert(key, data, absoluteExpiration);
        }

        public static IObservable<T> GetObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Get(key).SelectMany(data =>
            {
                try
                {
                    return Observable.Return(JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data), Settings(blobCache)));
                }
                catch (Exception ex)
                {
                    return Observable.Throw<T>(ex);
                }
            });
        }

        public static IObservable<DateTimeOffset?> GetObjectCreatedAt<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.GetCreatedAt(key);
        }

        public static IObservable<T> GetOrFetchObject<T>(this IBlobCache blobCache, string key, Func<IObservable<T>> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.GetObject<T>(key).Catch<T, Exception>(ex =>
                fetchFunc().SelectMany(value => blobCache.InsertObject(key, value, absoluteExpiration).Select(_ => value)));
        }

        public static IObservable<T> GetOrFetchObject<T>(this IBlobCache blobCache, string key, Func<Task<T>> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.GetOrFetchObject(key, () => fetchFunc().ToObservable(), absoluteExpiration);
        }

        public static IObservable<T> GetOrCreateObject<T>(this IBlobCache blobCache, string key, Func<T> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.GetOrFetchObject(key, () => Observable.Return(fetchFunc()), absoluteExpiration);
        }

        public static IObservable<T> GetAndFetchLatest<T>(
            this IBlobCache blobCache,
            string key,
            Func<IObservable<T>> fetchFunc,
            Func<DateTimeOffset, bool> fetchPredicate = null,
            DateTimeOffset? absoluteExpiration = null,
            bool shouldInvalidateOnError = false,
            Func<T, bool> cacheValidationPredicate = null)
        {
            // The cached value (if any) comes first; then, when there is none or the predicate finds
            // it stale, the fetched value, which replaces the cached one.
            var fetch = Observable.Defer(() => blobCache.GetObjectCreatedAt<T>(key))
                .Select(createdAt => fetchPredicate == null || createdAt == null || fetchPredicate(createdAt.Value))
                .Where(shouldFetch => shouldFetch)
                .SelectMany(_ =>
                {
                    var fetchObs = fetchFunc().Catch<T, Exception>(ex =>
                    {
                        var invalidate = shouldInvalidateOnError ? blobCache.InvalidateObject<T>(key) : Observable.Return(Unit.Default);
                        return invalidate.SelectMany(__ => Observable.Throw<T>(ex));
                    });

                    return fetchObs
                        .SelectMany(value => cacheValidationPredicate != null && !cacheValidationPredicate(value)
                            ? Observable.Return(default(T))
                            : blobCache.InvalidateObject<T>(key).Select(__ => value))
                        .SelectMany(value => cacheValidationPredicate != null && !cacheValidationPredicate(value)
                            ? Observable.Return(default(T))
                            : blobCache.InsertObject(key, value, absoluteExpiration).Select(__ => value));
                });

            var result = blobCache.GetObject<T>(key)
                .Select(value => Tuple.Create(value, true))
                .Catch(Observable.Return(Tuple.Create(default(T), false)));

            return result
                .SelectMany(x => x.Item2 ? Observable.Return(x.Item1) : Observable.Empty<T>())
                .Concat(fetch)
                .Multicast(new ReplaySubject<T>())
                .RefCount();
        }

        public static IObservable<T> GetAndFetchLatest<T>(
            this IBlobCache blobCache,
            string key,
            Func<Task<T>> fetchFunc,
            Func<DateTimeOffset, bool> fetchPredicate = null,
            DateTimeOffset? absoluteExpiration = null,
            bool shouldInvalidateOnError = false,
            Func<T, bool> cacheValidationPredicate = null)
        {
            return blobCache.GetAndFetchLatest(key, () => Observable.Defer(() => fetchFunc().ToObservable()), fetchPredicate, absoluteExpiration, shouldInvalidateOnError, cacheValidationPredicate);
        }

        public static IObservable<Unit> InvalidateObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Invalidate(key);
        }
    }

    public static class RelativeTimeMixin
    {
        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, TimeSpan expiration)
        {
            // The expiry is measured from the wall clock. Akavache adds the expiration to the
            // cache's Scheduler.Now, which this IBlobCache does not have.
            return blobCache.InsertObject(key, value, DateTimeOffset.Now + expiration);
        }
    }
}
