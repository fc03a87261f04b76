/*
 * Puts a text badge on a Xamarin.Forms toolbar item by finding the native toolbar in the current
 * activity and matching the item by its position. The work is posted to the main thread because it
 * touches views.
 */
using AndroidX.AppCompat.Widget;
using DallaVex.Shared;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DallaVex.Droid
{
    public class ToolbarItemBadgeService : IToolbarItemBadgeService
    {
        public void SetBadge(Page page, ToolbarItem item, string value, Color backgroundColor, Color textColor)
        {
            Device.BeginInvokeOnMainThread(() => {
                var toolbar = CrossCurrentActivity.Current.Activity.FindViewById(Resource.Id.toolbar) as Toolbar;
                // A missing toolbar or an empty value leaves the menu untouched, so an empty
                // string does not clear an existing badge.
                if (toolbar != null && !string.IsNullOrEmpty(value))
                {
                    var index = page.ToolbarItems.IndexOf(item);
                    // The index in page.ToolbarItems is used as the native menu position; the size
                    // check skips items whose menu entry has not been created yet.
                    if (toolbar.Menu.Size() > index)
                    {
                        var menuItem = toolbar.Menu.GetItem(index);
                        BadgeDrawable.SetBadgeText(CrossCurrentActivity.Current.Activity, menuItem, value, backgroundColor.ToAndroid(), textColor.ToAndroid());
                    }
                }
            });
        }
    }
}
