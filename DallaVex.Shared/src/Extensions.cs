using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    /// <summary>
    /// Small helpers used across the app: toasts, string checks and error reporting.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// The date in the given format, read with the invariant culture (yyyy-MM-dd stays ASCII).
        /// </summary>
        public static string ToStringDateTime(this System.DateTime dateTime, string format)
        {
            return dateTime.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Shows the message as a toast through the platform IToastNotifier; the title defaults
        /// to the notification type.
        /// </summary>
        public static void ToToast(this string message, ToastNotificationType toastNotificationType = ToastNotificationType.Info, string title = null)
        {
            try
            {
                var toastNotifier = DependencyService.Get<IToastNotifier>();
                toastNotifier?.Notify(toastNotificationType, title ?? toastNotificationType.ToString(), message, TimeSpan.FromSeconds(2));
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, typeof(Extensions).FullName + ".ToToast");
            }
        }

        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// The enum member's name, as Enum.GetName gives it.
        /// </summary>
        public static string GetName(this Enum value)
        {
            return Enum.GetName(value.GetType(), value);
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        public static string ToTitleCase(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLower());
        }

        public static bool ContainsNoCase(this string value, string part)
        {
            if (value == null || part == null)
                return false;
            return value.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public static void ErrorLog(this Exception exception, string occuredMethod)
        {
            Utility.ErrorLog(exception, occuredMethod);
        }

        public static void ErrorLog<T>(this Exception exception, string occuredMethod, T obj)
        {
            Utility.ErrorLog(exception, occuredMethod, obj);
        }

        /// <summary>
        /// Reports the exception to App Center Crashes with the exception type as a property.
        /// </summary>
        public static void ToAppCenterError(this Exception exception)
        {
            try
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(exception, new Dictionary<string, string>
                {
                    { "Type", exception?.GetType().FullName },
                });
            }
            catch (Exception)
            {
            }
        }

        public static bool IsTransient(this Exception exception)
        {
            return TransientExceptionHelper.IsTransient(exception);
        }
    }
}
