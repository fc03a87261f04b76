/*
 * Shared helpers for finding an ancestor in the Xamarin.Forms element tree, reading member names
 * from lambdas, capitalising a word, turning the saved language setting into resource-key suffixes
 * and language codes, and reporting exceptions. Both language helpers compare
 * Settings.Current.Language, ignoring case, against Language enum member names and fall back to
 * English or the bare key. ErrorLog sends an exception to App Center Crashes, then builds a log
 * request that includes the last HTTP response body from SharedGlobalVariables and posts it to the
 * backend exception-log service.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Linq.Expressions;
using Plugin.Settings;
using Plugin.Connectivity;
using Newtonsoft.Json;
using DallaVex.Shared.Services.ErrorLog;
using DallaVex.Shared.Models.AppExceptionLog;
using DallaVex.Shared.Abstractions.ErrorLog;
using System.Net.Http;

namespace DallaVex.Shared
{
    public static class Utility
    {

        /// <summary>
        /// Walks up from the control's parent, not from the control itself, and returns the nearest
        /// ancestor of type T, or null when the root is reached first. Example: a Label inside a
        /// StackLayout inside a ContentPage, asked for ContentPage, checks the StackLayout and then
        /// finds the page.
        /// </summary>
        public static T GetParentControl<T>(this Element control) where T : class
        {
            if (control.Parent == null)
                return null;

            if (control.Parent is T)
                return control.Parent as T;

            // Recursion depth equals the number of ancestors checked.
            return control.Parent.GetParentControl<T>();
        }

        /// <summary>
        /// Reads the member name from a lambda whose body is a direct member access, e.g. x =&gt;
        /// x.Name gives "Name".
        /// </summary>
        public static string GetMemberName<T, TValue>(Expression<Func<T, TValue>> memberAccess)
        {
            // Any other body, such as a method call, fails this cast with InvalidCastException.
            return ((MemberExpression)memberAccess.Body).Member.Name;
        }

        /// <summary>
        /// The name of the member in x => x.Name, a value-type member seen through its boxing.
        /// </summary>
        public static string GetMemberName<T>(Expression<Func<T, object>> memberAccess)
        {
            // For x => x.Age with Age an int, the body is Convert(x.Age); its Operand is the
            // member access.
            var body = memberAccess.Body is UnaryExpression unary ? unary.Operand : memberAccess.Body;
            return ((MemberExpression)body).Member.Name;
        }

        /// <summary>
        /// Capitalises the first character and lowers the rest using the current culture: "hELLO"
        /// becomes "Hello", "a" becomes "A", an empty string stays empty and null returns null.
        /// </summary>
        public static string FirstLetterToUpper(string str)
        {
            if (str == null)
                return null;

            // ToLower runs on the whole string before Substring(1), so every character after the
            // first is lowered.
            if (str.Length > 1)
                return char.ToUpper(str[0]) + str.ToLower().Substring(1);

            // Reached only for length 0 or 1.
            return str.ToUpper();
        }

        /// <summary>
        /// Appends the saved language's two-letter suffix to a key, e.g. key "Title" with language
        /// "french" gives "TitleFR".
        /// </summary>
        public static string GetLocalizedKey(string key)
        {
            // Each branch compares against the enum member's name, so the setting must hold that
            // exact name in any letter case; a null setting matches nothing.
            if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.French), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}FR";
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Chinese), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}ZH";
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Amharic), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}AM";
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Spanish), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}ES";
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Italiano), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}IT";
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Portuguese), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}PT";
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Tigrigna), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}TI";
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.AfanOromo), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}OM";
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Arabic), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}AR";
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Japanese), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}JA";
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Korea), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}KO";
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Russian), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}RU";
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Thailand), System.StringComparison.OrdinalIgnoreCase))
            {
                return $"{key}TH";
            }

            // English, Somaligna, any unlisted value and null all return the key unchanged;
            // Somaligna has a code in GetLocalizedLanguageCode but no suffix here.
            return key;
        }

        /// <summary>
        /// Returns the code for the saved language, lower case by default and upper case when
        /// isForHeader is true, e.g. Japanese gives "ja" or "JA".
        /// </summary>
        public static string GetLocalizedLanguageCode(bool isForHeader = false)
        {
            // Each language name is tested once, so the branch order, which differs from
            // GetLocalizedKey, does not change the result.
            if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.French), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "fr";
                }
                else
                {
                    return "FR";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Chinese), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "zh";
                }
                else
                {
                    return "ZH";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Amharic), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "am";
                }
                else
                {
                    return "AM";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Spanish), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "es";
                }
                else
                {
                    return "ES";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Italiano), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "it";
                }
                else
                {
                    return "IT";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Portuguese), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "pt";
                }
                else
                {
                    return "PT";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Tigrigna), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "ti";
                }
                else
                {
                    return "TI";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.AfanOromo), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "om";
                }
                else
                {
                    return "OM";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Arabic), System.StringComparison.OrdinalIgnoreCase))
            {
                // Arabic alone carries a region: "ar-EG", or "AR-EG" for headers.
                if (!isForHeader)
                {
                    return "ar-EG";
                }
                else
                {
                    return "AR-EG";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Japanese), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "ja";
                }
                else
                {
                    return "JA";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Somaligna), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "so";
                }
                else
                {
                    return "SO";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Thailand), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "th";
                }
                else
                {
                    return "TH";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Korea), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "ko";
                }
                else
                {
                    return "KO";
                }
            }
            else if (string.Equals(Settings.Current.Language, Enum.GetName(typeof(Language), Language.Russian), System.StringComparison.OrdinalIgnoreCase))
            {
                if (!isForHeader)
                {
                    return "ru";
                }
                else
                {
                    return "RU";
                }
            }

            // No match, including a null setting, falls back to English.
            if (!isForHeader)
            {
                return "en";
            }
            else
            {
                return "EN";
            }
        }

        /// <summary>
        /// Reports to App Center Crashes with the method name as a property, then posts to the
        /// backend. Errors while reporting are swallowed, so this never throws to the caller.
        /// </summary>
        /// <summary>
        /// ErrorLog for callers that name no method: the method the exception was thrown in is
        /// used.
        /// </summary>
        public static void ErrorLog(Exception exception)
        {
            // Builds the method name from where the exception was thrown, e.g. an exception from
            // Load in class Demo.Page gives "Demo.Page.Load"; without a TargetSite the name is
            // just ".".
            ErrorLog(exception, exception?.TargetSite?.DeclaringType?.FullName + "." + exception?.TargetSite?.Name);
        }

        public static void ErrorLog(Exception exception, string occuredMethod)
        {
            try
            {
                // A new service and API client are built on every call.
                var exceptionLogService = new AppExceptionLogService(new AppExceptionLogApi());
                // Crashes.TrackError
                var p = new Dictionary<string, string>()
                {
                    { "Method", occuredMethod },
                };
                // Records the method name as a custom property on the App Center error report.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(exception, p);

                // logtype picks Android when the runtime platform is Android and iOS for every
                // other platform; postmessage carries the last HTTP response body held globally.
                var data = new AppExceptionLogReq
                {
                    exception = exception,
                    logtype = Device.RuntimePlatform == "Android" ? Logtype.Android : Logtype.iOS,
                    severityLevel = SeverityLevel.Error,
                    timeStamp = DateTime.Now,
                    message = "MobileAppError-" + exception.Message,
                    module = occuredMethod,
                    postmessage = SharedGlobalVariables.GetGlobalVariablesInstance.HttpResponseResultBody,
                    response = null
                };
                IAppExceptionLogService service = exceptionLogService;
                // The returned task is not awaited, so ErrorLog returns before the post completes.
                service?.AppExceptionLogAsync(Fusillade.Priority.UserInitiated, data, "Bearer OAUTH-TOKEN");
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Works like the two-argument ErrorLog, but also sends obj serialised as JSON in the
        /// response field.
        /// </summary>
        public static void ErrorLog<T>(Exception exception, string occuredMethod, T obj)
        {
            try
            {
                var exceptionLogService = new AppExceptionLogService(new AppExceptionLogApi());

                // Crashes.TrackError
                var p = new Dictionary<string, string>()
                {
                    { "Method", occuredMethod },
                };
                Microsoft.AppCenter.Crashes.Crashes.TrackError(exception, p);
                string serializedString = null;
                // A null obj sends no JSON; a serialisation failure drops to the catch, which
                // still reports to App Center.
                serializedString = obj == null ? null : JsonConvert.SerializeObject(obj);
                var data = new AppExceptionLogReq
                {
                    exception = exception,
                    logtype = Device.RuntimePlatform == "Android" ? Logtype.Android : Logtype.iOS,
                    severityLevel = SeverityLevel.Error,
                    timeStamp = DateTime.Now,
                    message = "MobileAppError-" + exception.Message,
                    module = occuredMethod,
                    postmessage = SharedGlobalVariables.GetGlobalVariablesInstance.HttpResponseResultBody,
                    response = serializedString
                };
                IAppExceptionLogService service = exceptionLogService;
                service?.AppExceptionLogAsync(Fusillade.Priority.UserInitiated, data, "Bearer OAUTH-TOKEN");
            }
            catch (Exception)
            {
                // Crashes.TrackError
                var p = new Dictionary<string, string>()
                {
                    { "Method", occuredMethod },
                };
                // Only App Center receives the error on this path, with the same Method property.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(exception, p);
            }
        }
    }
}
