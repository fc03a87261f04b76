/*
 * Shows a short Android toast over the current activity and reports the outcome through an already
 * completed task. Only description is displayed; type, title, duration and the context argument
 * are ignored, and HideAll does nothing.
 */
using System;
using DallaVex.Shared;
using Plugin.CurrentActivity;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.ToastNotifier))]

namespace DallaVex
{
    public class ToastNotifier : IToastNotifier
    {
        public System.Threading.Tasks.Task<bool> Notify(ToastNotificationType type, string title, string description, TimeSpan duration, object context = null)
        {
            // TaskCompletionSource lets the method return a finished Task<bool> without async:
            // true when the toast was shown, false when creating or showing it threw.
            var tcs = new System.Threading.Tasks.TaskCompletionSource<bool>();
            try
            {
                var context1 = CrossCurrentActivity.Current?.Activity; 
                Android.Widget.Toast.MakeText(context1, description, Android.Widget.ToastLength.Short).Show();
                tcs.TrySetResult(true);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
                tcs.TrySetResult(false);
            }
            return tcs.Task;
        }

        public void HideAll()
        {
        }
    }
}
