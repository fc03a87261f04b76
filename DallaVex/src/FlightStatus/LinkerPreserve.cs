/*
 * Keeps a typeof reference to SQLitePersistentBlobCache inside a [Preserve] class.
 */
using Akavache.Sqlite3;

namespace DallaVex.FlightStatus {
    [Preserve]
    public static class LinkerPreserve {
        /// <summary>
        /// Throws whenever the class is initialised.
        /// </summary>
        static LinkerPreserve() { 
            throw new System.Exception (typeof (SQLitePersistentBlobCache).FullName);
        }
    }
}
