/*
 * Shows and hides a modal overlay with a black mask over the current activity via AndHUD. Progress
 * overlays stay until Dismiss is called, while success and error overlays close after one second.
 * Most calls log exceptions instead of throwing. DisplayProgressImage resolves a drawable by name
 * and makes the overlay impossible to cancel with Back.
 */
using System;
using AndroidHUD;
using Plugin.CurrentActivity;
using DallaVex.Shared;
using static DallaVex.Shared.Utility;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.HUDProvider))]

namespace DallaVex
{
    public class HUDProvider : IHUDProvider
    {
        public void DisplayProgress(string message)
        {
            try
            {
                // A progress value of -1 shows an indeterminate spinner with no percentage.
                AndHUD.Shared.Show(CrossCurrentActivity.Current.Activity, message, -1, AndroidHUD.MaskType.Black);
            }
            catch (Exception e)
            {
                ErrorLog(e, $"{GetType().FullName}.{GetType().Name}", message);
            }

        }
        public void DisplaySuccess(string message)
        {
            try
            {
                AndHUD.Shared.ShowSuccess(CrossCurrentActivity.Current.Activity, message, MaskType.Black, TimeSpan.FromSeconds(1), null);
            }
            catch (Exception e)
            {
                ErrorLog(e, $"{GetType().FullName}.{GetType().Name}", message);
            }
        }

        public void DisplayProgressImage(string message, string imageId)
        {
            var resId = -1;
            try {
                // Reflection over AndroidHUD's generated Resource.Drawable class reads the static
                // int field named imageId; an unknown name makes GetField return null, and the
                // resulting exception leaves resId at -1.
                resId = (int)typeof(AndroidHUD.Resource.Drawable).GetField (imageId).GetValue (null);
            }catch(Exception) {

            }
            // -1 means no drawable was found, so the plain spinner with the message is shown
            // instead.
            if(resId != -1) {
                AndHUD.Shared.ShowImage (CrossCurrentActivity.Current.Activity, resId, null, AndroidHUD.MaskType.Black);
            }else {
                AndHUD.Shared.Show(CrossCurrentActivity.Current.Activity, message, -1, AndroidHUD.MaskType.Black);
            }

            // Applies to whichever dialog is now showing, so neither the image nor the spinner
            // closes on Back; only Dismiss removes it.
            AndHUD.Shared.CurrentDialog.SetCancelable(false);
        }

        public void DisplayError(string message)
        {
            try
            {
                AndHUD.Shared.ShowError(CrossCurrentActivity.Current.Activity, message, MaskType.Black, TimeSpan.FromSeconds(1), null);
            }
            catch (Exception e)
            {
                ErrorLog(e, $"{GetType().FullName}.{GetType().Name}", message);
            }

        }

        public void Dismiss()
        {
            try
            {
                AndHUD.Shared.Dismiss(CrossCurrentActivity.Current.Activity);

            }
            catch (Exception e)
            {
                ErrorLog(e, $"{GetType().FullName}.{GetType().Name}");
            }
        }


    }
}
