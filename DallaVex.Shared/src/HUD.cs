/*
 * Shows a progress overlay for the lifetime of a HUD object, typically across a using block. Each
 * constructor starts a fire-and-forget display that waits 100 ms first. If Dispose has already set
 * _cancel by then, nothing is shown, so very short operations don't flash the overlay. The static
 * ShowHUD displays the same shared overlay at once, with no delay and no instance.
 */
namespace DallaVex.Shared
{
    using System;
    using System.Threading.Tasks;

    public class HUD : IDisposable
    {
        /// <summary>
        /// Set by Dispose and read after the delay, so a HUD disposed within 100 ms is never
        /// displayed.
        /// </summary>
        bool _cancel;

        public HUD()
        {
            StartHUD(Resources.PleaseWait);
        }

        public HUD(string message)
        {
            StartHUD(message);
        }

        public HUD(string message, string resourceId)
        {
            StartHUDImage(message, resourceId);
        }

        /// <summary>
        /// async void lets the constructor return without waiting; nothing observes this task, so
        /// exceptions are caught and logged here with the message.
        /// </summary>
        async void StartHUD(string message)
        {
            try
            {
                await Task.Delay(100);
                if (_cancel)
                {
                    _cancel = true;
                    return;
                }

                _cancel = true;
                AppResource.GetAppResourceInstance.Hud.DisplayProgress(message);
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name, message);
            }
        }

        async void StartHUDImage(string message, string resourceId)
        {
            try
            {
                await Task.Delay(100);
                if (_cancel)
                {
                    _cancel = false;
                    return;
                }
                _cancel = false;
                // The image variant passes resourceId through to the overlay alongside the text.
                AppResource.GetAppResourceInstance.Hud.DisplayProgressImage(message, resourceId);

            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, GetType().FullName + "." + GetType().Name, message);
            }
        }


        /// <summary>
        /// Dismisses unconditionally, even when nothing was displayed yet.
        /// </summary>
        /// <summary>
        /// Shows the overlay outside a using block; the next HUD disposed dismisses it.
        /// </summary>
        public static Task ShowHUD(object controller = null)
        {
            // Errors are logged under the HUD type name instead of being thrown, and the returned
            // task is already complete.
            try
            {
                AppResource.GetAppResourceInstance.Hud.DisplayProgress(Resources.PleaseWait);
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, typeof(HUD).FullName);
            }
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            // _cancel is set before dismissing, so a start still in its delay skips showing:
            // disposed at 50 ms, the start returns at 100 ms without displaying.
            _cancel = true;
            AppResource.GetAppResourceInstance.Hud.Dismiss();
        }
    }
}
