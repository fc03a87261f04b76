/*
 * Formats dates with the shared Resources culture, translating abbreviated day and month names
 * through the resource manager, and can replace that culture's date format.
 */
using System;
using System.Text;
using Plugin.Settings;
using System.Globalization;


namespace DallaVex.Shared
{
   public static class ThaiDateFormat
   {

        /// <summary>
        /// The first true flag picks the layout; with none set the result is day, two-digit day
        /// number, month, e.g. translated Mon, 05, translated Mar.
        /// </summary>
        public static string ReturnDateFormat(DateTime dateTime, bool dddMMMyyyy = false, bool dddMMMddyyyy = false, bool dddMMMdd = false, bool dddddMMMyyyy = false)
        {
            string format = "";
            // The culture's abbreviated name is the resource key; a missing key gives null, which
            // string.Format prints as empty.
            var day = Resources.ResourceManager.GetString(dateTime.ToString("ddd", Resources.Culture));
            var dayName = dateTime.ToString("dd", Resources.Culture);
            var month = Resources.ResourceManager.GetString(dateTime.ToString("MMM", Resources.Culture));
            var year = dateTime.ToString("yyyy", Resources.Culture);
            if (dddMMMyyyy)
                format = string.Format("{0},{1} {2}", day, month,year);
            else if (dddMMMddyyyy)
                format = string.Format("{0},{1} {2}, {3}", day,month, dayName, year);
            else if (dddMMMdd)
                format = string.Format("{0},{1} {2}", day, month, dayName);
            else if (dddddMMMyyyy)
                format = string.Format("{0},{1} {2} {3}", day, dayName, month, year);
            else
                format = string.Format("{0} {1} {2}", day, dayName,month);

            return format;
        }


        public static void InitializeThaiCalendar()
        {
            try
            {
                // A fresh DateTimeFormatInfo carries invariant defaults, so every other pattern of
                // Resources.Culture is replaced too; a read-only culture throws, and the message
                // is only printed.
                var dateFormat = new System.Globalization.DateTimeFormatInfo();

                dateFormat.FullDateTimePattern = "dddd, mmmm dd, yyyy h:mm:ss tt";

                Resources.Culture.DateTimeFormat = dateFormat;


            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
    }
}
