/*
 * Android side of the status bar service, found through the Xamarin.Forms DependencyService
 * because of the assembly attribute below. Every call acts on the window of whatever activity the
 * CurrentActivity plugin holds at that moment. A call does nothing when there is no activity or
 * window, and it logs rather than throws when it fails.
 */
using System;
using Android.Views;
using DallaVex.Shared;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.StatusBarManager))]

namespace DallaVex.Droid
{
    /// <summary>
    /// IStatusBarManager for Android: colours, hides and shows the status bar of the current
    /// activity's window.
    /// </summary>
    public class StatusBarManager : IStatusBarManager
    {
        public void SetColor(string color)
        {
            try
            {
                // ParseColor throws for a string it cannot read, such as an empty one, and the
                // catch logs that error together with the string that was passed.
                CrossCurrentActivity.Current.Activity?.Window?.SetStatusBarColor(Android.Graphics.Color.ParseColor(color));
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName, color);
            }
        }

        public void SetColor(Color color)
        {
            try
            {
                CrossCurrentActivity.Current.Activity?.Window?.SetStatusBarColor(color.ToAndroid());
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName);
            }
        }

        public void HideStatusBar()
        {
            try
            {
                // The Fullscreen flag hides the bar, and ShowStatusBar clears the same flag, so
                // the two calls undo each other.
                CrossCurrentActivity.Current.Activity?.Window?.AddFlags(WindowManagerFlags.Fullscreen);
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName);
            }
        }

        public void ShowStatusBar()
        {
            try
            {
                CrossCurrentActivity.Current.Activity?.Window?.ClearFlags(WindowManagerFlags.Fullscreen);
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName);
            }
        }
    }
}
