/*
 * Provides the Android side of IUrlHandler, registered with the Xamarin.Forms dependency service
 * through the assembly attribute. It parses a URL, starts a view activity for it and returns
 * whether an activity was started. A missing handler app gives false without logging, while other
 * errors are logged and also give false.
 */
using Android.Content;
using Android.Net;
using DallaVex.Shared;
using Plugin.CurrentActivity;
using System;
using System.Threading.Tasks;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.UrlHandler))]

namespace DallaVex.Droid
{
    public class UrlHandler : IUrlHandler
    {
        public async Task<bool> OpenAppFromUrl(string url, string type = null)
        {
            try
            {
                // IsNullOrWhiteSpace already covers null and empty, so a blank or whitespace-only
                // URL returns false without parsing.
                if (!string.IsNullOrEmpty(url) && !string.IsNullOrWhiteSpace(url))
                {
                    var uriVal = Android.Net.Uri.Parse(url);
                    return CanOpenApp(uriVal, type);
                }
                return false;
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, this.GetType().FullName);
                // Awaits an already completed task, so the result is still produced without real
                // waiting.
                await Task.Delay(0);
                return false;
            }
        }
        private bool CanOpenApp(Android.Net.Uri uri, string type = null)
        {
            try
            {
                Intent webIntent = new Intent(Intent.ActionView, uri);
                // NewTask is needed because the activity is started from the application context,
                // not from an activity.
                webIntent.SetFlags(ActivityFlags.NewTask);
                if (type != null)
                {
                    // SetDataAndType sets the URI and the MIME type together; setting the type
                    // alone would clear the data.
                    webIntent.SetDataAndType(uri, type);
                }
                CrossCurrentActivity.Current.AppContext.StartActivity(webIntent);
                return true;
            }
            catch (ActivityNotFoundException)
            {
                return false;
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, this.GetType().FullName);
                return false;
            }
        }
    }
}
