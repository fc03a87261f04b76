/*
 * Sets the bottom tab bar of a tabbed page to automatic label visibility. It does this by walking
 * the native view tree under the effect's container, and it changes nothing when that tree has a
 * different shape. Property changes and detaching only defer to the base class.
 */
using Android.Content;
using Android.Views;
using Google.Android.Material.BottomNavigation;
using System;
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;
using static Android.Views.View;

[assembly: Xamarin.Forms.ExportEffect(typeof(DallaVex.Droid.Effects.TabNoShiftEffect), nameof(DallaVex.Droid.Effects.TabNoShiftEffect))]

namespace DallaVex.Droid.Effects
{
    public class TabNoShiftEffect : PlatformEffect
    {

        protected override void OnAttached()
        {

            // The layout is assumed to hold a `ViewGroup` as the container's first child, with the
            // bottom bar as that group's second child (index 1). Any other shape returns silently.
            var rootView = Container.GetChildAt(0) as ViewGroup;
            if (rootView == null)
                return;
            var bottomTabLayout = rootView.GetChildAt(1) as BottomNavigationView;
            if (bottomTabLayout == null)
                return;

            // Auto mode leaves label display to the Material component's own rule, which depends
            // on the number of items.
            bottomTabLayout.LabelVisibilityMode = LabelVisibilityMode.LabelVisibilityAuto;

            Console.WriteLine("Effect Attached");

        }
        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

        }



        protected override void OnDetached()
        {

        }
    }
}
