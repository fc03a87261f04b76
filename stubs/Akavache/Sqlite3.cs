// Stand-in for Akavache.Sqlite3 (Akavache is not served by NuGet here): the SQLitePersistentBlobCache
// type (named by the app's linker-preserve code; here it keeps its entries in memory like the rest of
// this stand-in) and the sqlite-net attributes Akavache ships in Akavache.Sqlite3.Internal.
using System;

namespace Akavache.Sqlite3
{
    public class SQLitePersistentBlobCache : InMemoryBlobCache
    {
        public SQLitePersistentBlobCache(string databaseFile, System.Reactive.Concurrency.IScheduler scheduler = null)
        {
            DatabaseFile = databaseFile;
        }

        public string DatabaseFile { get; }
    }
}

namespace Akavache.Sqlite3.Internal
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AutoIncrementAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class IndexedAttribute : Attribute
    {
        public IndexedAttribute()
        {
        }

        public IndexedAttribute(string name, int order)
        {
            Name = name;
            Order = order;
        }

        public string Name { get; set; }
        public int Order { get; set; }
        public virtual bool Unique { get; set; }
    }
}
