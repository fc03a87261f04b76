// Stand-in for the Akavache package (not served by NuGet here): BlobCache.LocalMachine, an
// IBlobCache that keeps entries (JSON written by Newtonsoft.Json) in memory with their creation
// time and expiry, answering through IObservable as Akavache does.
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;

namespace Akavache
{
    public interface IBlobCache : IDisposable
    {
        DateTimeKind? ForcedDateTimeKind { get; set; }

        IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null);

        IObservable<byte[]> Get(string key);

        IObservable<IEnumerable<string>> GetAllKeys();

        IObservable<DateTimeOffset?> GetCreatedAt(string key);

        IObservable<Unit> Flush();

        IObservable<Unit> Invalidate(string key);

        IObservable<Unit> InvalidateAll();

        IObservable<Unit> Vacuum();
    }

    public static class BlobCache
    {
        static DateTimeKind? forcedDateTimeKind;
        static IBlobCache localMachine;

        public static IBlobCache LocalMachine
        {
            get
            {
                if (localMachine == null)
                {
                    // Entries live only in process memory and vanish when the app exits.
                    // Akavache's LocalMachine keeps them in a SQLite file on disk across restarts.
                    localMachine = new InMemoryBlobCache();
                    localMachine.ForcedDateTimeKind = forcedDateTimeKind;
                }
                return localMachine;
            }
            set { localMachine = value; }
        }

        public static DateTimeKind? ForcedDateTimeKind
        {
            get { return forcedDateTimeKind; }
            set
            {
                forcedDateTimeKind = value;
                if (localMachine != null)
                {
                    localMachine.ForcedDateTimeKind = value;
                }
            }
        }
    }

    /// <summary>
    /// Entries live in a dictionary: the stored bytes, when they were written and when they expire.
    /// An expired entry is gone, as in Akavache.
    /// </summary>
    public class InMemoryBlobCache : IBlobCache
    {
        class Entry
        {
            public byte[] Value;
            public DateTimeOffset CreatedAt;
            public DateTimeOffset? ExpiresAt;
        }

        readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
        bool disposed;

        public DateTimeKind? ForcedDateTimeKind { get; set; }

        Entry Find(string key)
        {
            if (entries.TryGetValue(key, out var entry))
            {
                if (entry.ExpiresAt != null && entry.ExpiresAt.Value <= DateTimeOffset.Now)
                {
                    entries.Remove(key);
                    return null;
                }
                return entry;
            }
            return null;
        }

        IObservable<T> Guard<T>(Func<T> work)
        {
            if (disposed)
            {
                return Observable.Throw<T>(new ObjectDisposedException(nameof(InMemoryBlobCache)));
            }
            try
            {
                lock (entries)
                {
                    return Observable.Return(work());
                }
            }
            catch (Exception ex)
            {
                return Observable.Throw<T>(ex);
            }
        }

        public IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            return Guard(() =>
            {
                entries[key] = new Entry { Value = data, CreatedAt = DateTimeOffset.Now, ExpiresAt = absoluteExpiration };
                return Unit.Default;
            });
        }

        public IObservable<byte[]> Get(string key)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            return Guard(() =>
            {
                var entry = Find(key);
                if (entry == null)
                {
                    throw new KeyNotFoundException($"The given key '{key}' was not present in the cache.");
                }
                return entry.Value;
            });
        }

        public IObservable<IEnumerable<string>> GetAllKeys()
        {
            return Guard(() =>
            {
                var keys = new List<string>();
                foreach (var key in new List<string>(entries.Keys))
                {
                    if (Find(key) != null) keys.Add(key);
                }
                return (IEnumerable<string>)keys;
            });
        }

        public IObservable<DateTimeOffset?> GetCreatedAt(string key)
        {
            return Guard(() => Find(key)?.CreatedAt);
        }

        /// <summary>
        /// Does nothing here. Akavache's SQLite-backed caches write pending operations to disk on
        /// Flush.
        /// </summary>
        public IObservable<Unit> Flush() => Guard(() => Unit.Default);

        public IObservable<Unit> Invalidate(string key)
        {
            return Guard(() =>
            {
                entries.Remove(key);
                return Unit.Default;
            });
        }

        public IObservable<Unit> InvalidateAll()
        {
            return Guard(() =>
            {
                entries.Clear();
                return Unit.Default;
            });
        }

        public IObservable<Unit> Vacuum()
        {
            return Guard(() =>
            {
                foreach (var key in new List<string>(entries.Keys)) Find(key);
                return Unit.Default;
            });
        }

        public void Dispose()
        {
            disposed = true;
        }
    }
}
