/*
 * A static constructor names Akavache's SQLite blob cache type, throwing if ever run;
 * PreserveAttribute marks the class.
 */
using System;

namespace DallaVex.Booking
{
    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {
            throw new Exception(typeof(Akavache.Sqlite3.SQLitePersistentBlobCache).FullName);
        }
    }

    public class PreserveAttribute : Attribute
    {
    }
}
