// Stand-in for the Xamarin.AndroidX.* and Xamarin.Google.Android.Material bindings DallaVex.Droid
// uses: AndroidX.AppCompat.App.AppCompatActivity, AndroidX.AppCompat.Widget.Toolbar,
// AndroidX.LocalBroadcastManager.Content.LocalBroadcastManager,
// Google.Android.Material.BottomNavigation.BottomNavigationView, Google.Android.Material.Tabs.TabLayout.
//
// Note for Xamarin.Forms.Platform.Android's FormsAppCompatActivity: derive it from
// AndroidX.AppCompat.App.AppCompatActivity here (which derives from Android.App.Activity through
// FragmentActivity), as the real one does.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Android.App.Activity
    {
        public FragmentActivity() { }
        public FragmentActivity(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public AppCompatActivity() { }
        public AppCompatActivity(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        AndroidX.AppCompat.Widget.Toolbar supportToolbar;
        /// <summary>
        /// Only remembers the toolbar. AppCompat builds an action bar around the toolbar and
        /// exposes it as SupportActionBar, which this stub lacks.
        /// </summary>
        public virtual void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar) => supportToolbar = toolbar;
        public AndroidX.AppCompat.Widget.Toolbar SupportToolbar => supportToolbar;
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Toolbar(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        public virtual IMenu Menu { get; } = new Menu();
        public virtual string Title { get; set; }
        public virtual string Subtitle { get; set; }
        public virtual Android.Graphics.Drawables.Drawable NavigationIcon { get; set; }
    }
}

namespace AndroidX.LocalBroadcastManager.Content
{
    /// <summary>In-process broadcasts: receivers registered for an action get each intent sent for it.</summary>
    public class LocalBroadcastManager : Java.Lang.Object
    {
        static LocalBroadcastManager instance;
        readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(BroadcastReceiver, IntentFilter)>();
        readonly Context context;
        LocalBroadcastManager(Context context) { this.context = context; }

        public static LocalBroadcastManager GetInstance(Context context)
        {
            if (instance == null) instance = new LocalBroadcastManager(context?.ApplicationContext ?? context);
            return instance;
        }
        public virtual void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { lock (receivers) receivers.Add((receiver, filter)); }
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) { lock (receivers) receivers.RemoveAll(r => r.receiver == receiver); }
        public virtual bool SendBroadcast(Intent intent)
        {
            BroadcastReceiver[] targets;
            // Receivers are matched on the intent's action alone, whereas AndroidX matches the
            // whole IntentFilter, including type, scheme and categories.
            lock (receivers) targets = receivers.Where(r => r.filter.HasAction(intent.Action)).Select(r => r.receiver).ToArray();
            if (targets.Length == 0) return false;
            // AndroidX delivers these broadcasts on the main thread's looper, while this handler
            // is created without naming a looper.
            new Android.OS.Handler().Post(() => { foreach (var r in targets) r.OnReceive(context, intent); });
            return true;
        }
        public virtual void SendBroadcastSync(Intent intent)
        {
            BroadcastReceiver[] targets;
            lock (receivers) targets = receivers.Where(r => r.filter.HasAction(intent.Action)).Select(r => r.receiver).ToArray();
            foreach (var r in targets) r.OnReceive(context, intent);
        }
    }
}

namespace Google.Android.Material.BottomNavigation
{
    public static class LabelVisibilityMode
    {
        public const int LabelVisibilityAuto = -1;
        public const int LabelVisibilitySelected = 0;
        public const int LabelVisibilityLabeled = 1;
        public const int LabelVisibilityUnlabeled = 2;
    }

    public class BottomNavigationView : FrameLayoutBase
    {
        public BottomNavigationView(Context context) : base(context) { }
        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public virtual int LabelVisibilityMode { get; set; } = BottomNavigation.LabelVisibilityMode.LabelVisibilityAuto;
        public virtual IMenu Menu { get; } = new Menu();
        public virtual int SelectedItemId { get; set; }
    }

    public class FrameLayoutBase : global::Android.Widget.FrameLayout
    {
        public FrameLayoutBase(Context context) : base(context) { }
        public FrameLayoutBase(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.Tabs
{
    public class TabLayout : global::Android.Widget.FrameLayout
    {
        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
