// Stand-in for the Android side of Rg.Plugins.Popup (Rg.Plugins.Popup.Popup): Init, and the back
// key going to the top popup first, as the plugin does on the phone.
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static Context Context { get; private set; }
        public static bool IsInitialized { get; private set; }

        public static void Init(Context context, Bundle bundle)
        {
            Context = context;
            IsInitialized = true;
        }
        public static void Init(Context context) => Init(context, null);

        /// <summary>The back key: the top popup handles it (or is popped); with no popup the handler runs. True when a popup took it.</summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var top = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (top != null)
            {
                if (!top.SendBackButtonPressed())
                    PopupNavigation.Instance.PopAsync();
                return true;
            }
            backPressedHandler?.Invoke();
            return false;
        }
    }
}
