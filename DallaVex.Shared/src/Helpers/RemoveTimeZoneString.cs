/*
 * Trims a trailing UTC offset from a timestamp string and keeps only the date and time part.
 */
namespace DallaVex.Shared.Helpers
{
    public class RemoveTimeZoneString
    {
        public string RemoveTimeZone(string dateTime)
        {
            string result = dateTime;
            if (dateTime != null)
            {
                bool hasTimeZone = false;
                // For a value shaped like yyyy-MM-ddTHH:mm:ss+hh:mm, index 19 holds the sign, so
                // the first 19 characters are kept. Null, shorter or offset-free strings,
                // including ones ending in Z, come back unchanged.
                if (dateTime.Length >= 20)
                    hasTimeZone = dateTime.Substring(19, 1) == "-" || dateTime.Substring(19, 1) == "+";
                
                if (hasTimeZone)
                {
                    result = dateTime.Substring(0, 19);
                }
            }
            return result;
        }
    }
}
