// Stand-in for the Plugin.CurrentActivity package (Android): the activity in front and the app context.
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        Context AppContext { get; }
        event EventHandler<ActivityEventArgs> ActivityStateChanged;
        void Init(Application application);
        void Init(Activity activity, Bundle bundle);
    }

    public enum ActivityEvent { Created, Resumed, Paused, Destroyed, SaveInstanceState, Started, Stopped }

    public class ActivityEventArgs : EventArgs
    {
        internal ActivityEventArgs(Activity activity, ActivityEvent ev) { Activity = activity; Event = ev; }
        public ActivityEvent Event { get; }
        public Activity Activity { get; }
    }

    public static class CrossCurrentActivity
    {
        static readonly Lazy<ICurrentActivity> implementation = new Lazy<ICurrentActivity>(() => new CurrentActivityImplementation(), System.Threading.LazyThreadSafetyMode.PublicationOnly);
        public static ICurrentActivity Current => implementation.Value;
    }

    /// <summary>Follows the activities through the application's lifecycle callbacks, as the plugin does.</summary>
    public class CurrentActivityImplementation : Java.Lang.Object, ICurrentActivity, Application.IActivityLifecycleCallbacks
    {
        readonly WeakReference<Activity> activity = new WeakReference<Activity>(null);
        Application application;

        public Activity Activity
        {
            get => activity.TryGetTarget(out var a) ? a : null;
            set => activity.SetTarget(value);
        }
        public Context AppContext => application ?? Application.Context;
        public event EventHandler<ActivityEventArgs> ActivityStateChanged;

        public void Init(Application application)
        {
            if (this.application == application) return;
            this.application = application;
            application.RegisterActivityLifecycleCallbacks(this);
        }
        public void Init(Activity activity, Bundle bundle)
        {
            Init(activity.Application ?? (Application)Application.Context);
            Activity = activity;
        }

        void Raise(Activity a, ActivityEvent e) => ActivityStateChanged?.Invoke(this, new ActivityEventArgs(a, e));
        public void OnActivityCreated(Activity a, Bundle savedInstanceState) { Activity = a; Raise(a, ActivityEvent.Created); }
        public void OnActivityDestroyed(Activity a) => Raise(a, ActivityEvent.Destroyed);
        public void OnActivityPaused(Activity a) { Activity = a; Raise(a, ActivityEvent.Paused); }
        public void OnActivityResumed(Activity a) { Activity = a; Raise(a, ActivityEvent.Resumed); }
        public void OnActivitySaveInstanceState(Activity a, Bundle outState) => Raise(a, ActivityEvent.SaveInstanceState);
        public void OnActivityStarted(Activity a) => Raise(a, ActivityEvent.Started);
        public void OnActivityStopped(Activity a) => Raise(a, ActivityEvent.Stopped);
    }
}
