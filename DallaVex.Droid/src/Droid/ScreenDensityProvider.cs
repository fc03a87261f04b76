/*
 * Reports the display density scale factor from the application resources, e.g. 2.0 on a 320 dpi
 * screen. If reading it throws, the error is logged and 1.5 is returned instead.
 */
using System;
using Android.Content;
using Android.Util;
using Plugin.CurrentActivity;
using static DallaVex.Shared.Utility;


namespace DallaVex.Droid
{
    public class ScreenDensityProvider : IScreenDensityProvider
    {
        public float Density
        {
            get
            {
                try
                {
                    return Android.App.Application.Context.Resources.DisplayMetrics.Density;

                }
                catch (Exception ex)
                {
                    ErrorLog(ex, "DallaVex.Droid public float Density (ScreenDensityProvider Class)");
                    return 1.5f;
                }
            }
        }
    }
}
