// Part of stubs/AndroidHost (the phone for DallaVex.Droid): plays Android for the app. It creates
// the [Application] class and calls OnCreate, starts the MainLauncher activity, follows the
// activities' StartActivity requests and Finish calls (Android.App.Activity.Started/Finished of the
// Mono.Android stand-in) and runs their lifecycle on the app's main thread, as the phone does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Xamarin.Forms.Platform.Android.Headless;

namespace AndroidHost
{
    public class Host
    {
        readonly List<Activity> stack = new List<Activity>();
        readonly Dictionary<Activity, (Activity caller, int code)> results = new Dictionary<Activity, (Activity, int)>();
        readonly List<string> external = new List<string>();
        bool started;

        public static Host Current { get; private set; }

        public MainLoop Loop { get; }

        public Screen Screen { get; }

        public Assembly AppAssembly { get; }

        public Android.App.Application Application { get; private set; }

        /// <summary>The activities, bottom first; the last one is in front.</summary>
        public IReadOnlyList<Activity> Activities
        {
            get { lock (stack) return stack.ToList(); }
        }

        public Activity Top
        {
            get { lock (stack) return stack.LastOrDefault(); }
        }

        /// <summary>True once the last activity has finished (the app has closed).</summary>
        public bool Closed { get; private set; }

        Host(Assembly appAssembly)
        {
            AppAssembly = appAssembly;
            Loop = MainLoop.Current;
            Screen = new Screen(Loop)
            {
                // With the flyout open, back closes the drawer (the Shell's DrawerLayout takes it) and goes no further.
                Back = () => { if (Xamarin.Forms.Application.Current?.MainPage is Xamarin.Forms.Shell shell && shell.FlyoutIsPresented) shell.FlyoutIsPresented = false; else Top?.OnBackPressed(); },
                Extra = ExtraLines,
                AnswerNative = AnswerNative,
                AnswerScan = AnswerScan,
            };
        }

        /// <summary>
        /// Starts the app as the phone does (Application.OnCreate, then the MainLauncher activity
        /// and whatever it starts) and returns once a Forms page shows.
        /// </summary>
        public static Host Start(Assembly appAssembly = null, TimeSpan? timeout = null)
        {
            if (Current != null)
                return Current;
            appAssembly = appAssembly ?? Assembly.Load("DallaVex.Droid");
            var host = new Host(appAssembly);
            Current = host;
            Activity.StartRequested += _ => host.Loop.Post(__ => host.Follow(), null);
            host.Loop.Drained += host.Follow;
            host.Loop.InvokeAsync(host.Launch).GetAwaiter().GetResult();
            var until = DateTime.UtcNow + (timeout ?? TimeSpan.FromSeconds(60));
            while (HeadlessPlatform.Application?.MainPage == null)
            {
                if (DateTime.UtcNow > until || host.Closed)
                    throw new InvalidOperationException("The app did not show a Forms page. Activities: "
                        + string.Join(", ", host.Activities.Select(a => a.GetType().Name))
                        + (host.Loop.Errors.Count > 0 ? "\nErrors:\n" + string.Join("\n", host.Loop.Errors) : ""));
                host.Loop.WaitIdle(TimeSpan.FromMilliseconds(50), TimeSpan.FromMilliseconds(500));
            }
            host.Loop.WaitIdle(host.Screen.Quiet, host.Screen.MaxWait);
            return host;
        }

        void Launch()
        {
            var types = AppAssembly.GetTypes();
            // The Java code of the app's libraries, which the phone loads with the app: the mPoint SDK's stand-in.
            Com.Garralin.Sdk.Java.MPointSdk.Register();
            var appType = types.FirstOrDefault(t => typeof(Android.App.Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);
            if (appType != null)
            {
                var withHandle = appType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
                Application = withHandle != null
                    ? (Android.App.Application)withHandle.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer })
                    : (Android.App.Application)Activator.CreateInstance(appType, true);
                Application.OnCreate();
            }
            var launcher = types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && (t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher ?? false));
            if (launcher == null)
                throw new InvalidOperationException("No [Activity(MainLauncher = true)] in " + AppAssembly.GetName().Name);
            var intent = new Intent(Android.App.Application.Context, launcher);
            intent.SetAction(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryLauncher);
            started = true;
            StartActivity(null, intent, -1);
        }

        void Follow()
        {
            while (Activity.Started.TryDequeue(out var request))
            {
                try
                {
                    StartActivity(request.Caller as Activity, request.Intent, request.RequestCode);
                }
                catch (Exception e)
                {
                    lock (Loop.Errors) Loop.Errors.Add(e);
                    Console.Error.WriteLine("[host] starting " + request + ": " + e);
                }
            }
            while (Activity.Finished.TryDequeue(out var finished))
            {
                try
                {
                    Remove(finished);
                }
                catch (Exception e)
                {
                    lock (Loop.Errors) Loop.Errors.Add(e);
                    Console.Error.WriteLine("[host] finishing " + finished.GetType().Name + ": " + e);
                }
            }
        }

        void StartActivity(Activity caller, Intent intent, int requestCode)
        {
            var type = intent.ComponentType;
            if (type == null)
            {
                lock (external) external.Add(intent.ToString());
                return;
            }
            var attribute = type.GetCustomAttribute<ActivityAttribute>();
            var mode = attribute?.LaunchMode ?? Android.Content.PM.LaunchMode.Multiple;
            var existing = Activities.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
            if (existing != null && (mode == Android.Content.PM.LaunchMode.SingleTask || mode == Android.Content.PM.LaunchMode.SingleInstance
                || (mode == Android.Content.PM.LaunchMode.SingleTop && existing == Top)))
            {
                // the running instance gets the new intent, then comes to the front; those above it finish
                existing.Intent = intent;
                existing.PerformNewIntent(intent);
                foreach (var above in Activities.SkipWhile(a => a != existing).Skip(1).Reverse())
                {
                    above.Finish();
                }
                Follow();
                return;
            }
            // Away in another app, the activity showing was paused and stopped already.
            var previous = away ? null : Top;
            away = false;
            previous?.PerformPause();
            var activity = (Activity)Activator.CreateInstance(type, true);
            activity.Attach(Application, intent);
            lock (stack) stack.Add(activity);
            if (caller != null && requestCode >= 0)
                results[activity] = (caller, requestCode);
            activity.PerformCreate(null);
            if (!activity.IsFinishing)
            {
                activity.PerformStart();
                activity.PerformResume();
            }
            if (previous != null)
            {
                previous.PerformStop();
                if (previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory ?? false)
                    previous.Finish();
            }
        }

        void Remove(Activity activity)
        {
            bool wasTop;
            lock (stack)
            {
                if (!stack.Contains(activity))
                    return;
                wasTop = stack.LastOrDefault() == activity;
                stack.Remove(activity);
            }
            if (wasTop)
                activity.PerformPause();
            var next = Top;
            if (wasTop && next != null)
            {
                if (results.TryGetValue(activity, out var result) && result.caller == next)
                    next.PerformActivityResult(result.code, activity.ResultCode, activity.ResultData);
                next.PerformRestart();
                next.PerformResume();
            }
            else if (results.TryGetValue(activity, out var result2) && !result2.caller.IsDestroyed)
                result2.caller.PerformActivityResult(result2.code, activity.ResultCode, activity.ResultData);
            results.Remove(activity);
            if (wasTop)
                activity.PerformStop();
            activity.PerformDestroy();
            if (started && Top == null)
                Closed = true;
        }

        /// <summary>
        /// Delivers a broadcast as the phone does: each BroadcastReceiver of the app whose
        /// [IntentFilter] names the intent's action gets OnReceive on the main thread; returns how
        /// many received it.
        /// </summary>
        public int Broadcast(Intent intent)
        {
            var receivers = AppAssembly.GetTypes()
                .Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract
                    && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions != null && f.Actions.Contains(intent.Action)))
                .ToList();
            Loop.InvokeAsync(() =>
            {
                foreach (var type in receivers)
                {
                    var receiver = (BroadcastReceiver)Activator.CreateInstance(type, true);
                    receiver.OnReceive(Application ?? (Context)Top, intent);
                }
            }).GetAwaiter().GetResult();
            Loop.WaitIdle(Screen.Quiet, Screen.MaxWait);
            return receivers.Count;
        }

        /// <summary>
        /// The user opens a link to the app (a payment link from an email or the web): the
        /// MainLauncher activity starts with ACTION_VIEW and the link as its data.
        /// </summary>
        public void OpenLink(string link)
        {
            Leave();
            Launch(Intent.ActionView, Android.Net.Uri.Parse(link));
        }

        bool away;

        /// <summary>The user goes to another app: the activity showing is paused and stopped.</summary>
        void Leave()
        {
            Loop.InvokeAsync(() =>
            {
                Top?.PerformPause();
                Top?.PerformStop();
                away = true;
            }).GetAwaiter().GetResult();
        }

        /// <summary>The MainLauncher activity starts with the action and data.</summary>
        void Launch(string action, Android.Net.Uri data)
        {
            var launcher = AppAssembly.GetTypes().First(t => typeof(Activity).IsAssignableFrom(t) && (t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher ?? false));
            Loop.InvokeAsync(() =>
            {
                var intent = new Intent(Android.App.Application.Context, launcher) { Data = data };
                intent.SetAction(action);
                StartActivity(null, intent, -1);
            }).GetAwaiter().GetResult();
            // Until the launch activity (the splash) has handed on to the app.
            var until = DateTime.UtcNow + Screen.MaxWait;
            do
                Loop.WaitIdle(Screen.Quiet, Screen.MaxWait);
            while (Top?.GetType() == launcher && DateTime.UtcNow < until);
        }

        int pushes;

        /// <summary>A push arrives (the Airship SDK's RECEIVED broadcast with a posted notification); returns its notification id.</summary>
        public int Push(string alert, string title = null, IDictionary<string, string> extras = null)
        {
            int id = 1000 + (++pushes);
            Broadcast(UrbanAirship.AirshipReceiver.CreatePushIntent(UrbanAirship.AirshipReceiver.ActionPushReceived, alert, title, null, extras, id));
            lastPush = (alert, title, extras, id);
            return id;
        }

        (string alert, string title, IDictionary<string, string> extras, int id)? lastPush;

        /// <summary>
        /// The user taps the last notification from another app (the SDK's OPENED broadcast); where
        /// the app's receiver leaves it to the SDK, the SDK opens the app's launch activity.
        /// </summary>
        public void OpenPush()
        {
            if (lastPush == null)
                throw new Screen.ScreenException("no notification has arrived");
            var p = lastPush.Value;
            Leave();
            ActivityManager.AppInForeground = false;
            Broadcast(UrbanAirship.AirshipReceiver.CreatePushIntent(UrbanAirship.AirshipReceiver.ActionNotificationOpened, p.alert, p.title, null, p.extras, p.id));
            ActivityManager.AppInForeground = true;
            if (!UrbanAirship.AirshipReceiver.LastOpenedHandled)
                Launch(Intent.ActionMain, null);
        }

        IEnumerable<string> ExtraLines()
        {
            foreach (var dialog in AlertDialog.Showing)
            {
                var alert = dialog as AlertDialog;
                var buttons = alert != null ? string.Join(" | ", alert.Buttons.Select(b => b.text)) : "";
                yield return $"<dialog> {dialog.Title}{(alert?.Message != null ? " / " + alert.Message : "")}  [{buttons}]";
            }
            // The CalleTo date picker (a native activity with no Forms page) in front: answered with
            // "alert <yyyy-MM-dd>" (a range: "alert <yyyy-MM-dd> <yyyy-MM-dd>") or "alert Cancel".
            if (Top is Calleto.CalleToActivity calendar)
                yield return "<calendar> " + (CalendarMode(calendar) == 1 ? "departure and return dates" : "date") + "  [yyyy-MM-dd" + (CalendarMode(calendar) == 1 ? " yyyy-MM-dd" : "") + " | Cancel]";
            // The camera of a scan in front: answered with "scan <text>" (a code) or the travel
            // document's fields (a passport), or "back".
            if (Top is ZXing.Mobile.ZxingActivity)
                yield return "<camera> scan a code  [scan <text> | back]";
            if (Top is Microblink.Forms.Droid.MicroblinkScanActivity)
                yield return "<camera> scan a travel document  [scan <number> <surname> <given names> <nationality> <birth yyyy-MM-dd> <expiry yyyy-MM-dd> <M|F> | back]";
            if (Xamarin.Essentials.FilePicker.IsPicking)
                yield return "<file picker>  [file <path> | file]";
            if (Microsoft.CognitiveServices.Speech.SpeechRecognizer.IsListening)
                yield return "<microphone> listening  [say <words>]";
            foreach (var toast in Android.Widget.Toast.Shown)
                yield return "<toast> " + toast.Text;
            lock (HeadlessPlatformServices.OpenedUris)
                foreach (var uri in HeadlessPlatformServices.OpenedUris)
                    yield return "<opened> " + uri;
            lock (external)
                foreach (var intent in external)
                    yield return "<opened> " + intent;
            if (Closed)
                yield return "(the app has closed)";
        }

        // The selection mode the app asked the calendar for (0 one date, 1 a range), from its request.
        static int CalendarMode(Calleto.CalleToActivity calendar)
        {
            var request = Newtonsoft.Json.Linq.JToken.Parse(calendar.RequestDate ?? "[]");
            var first = request is Newtonsoft.Json.Linq.JArray list ? list.FirstOrDefault() : request;
            return first?["DateSelectionMode"]?.Type == Newtonsoft.Json.Linq.JTokenType.Integer ? (int)first["DateSelectionMode"] : 0;
        }

        static void AnswerCalendar(Calleto.CalleToActivity calendar, string answer)
        {
            if (string.Equals(answer, "Cancel", StringComparison.OrdinalIgnoreCase))
            {
                calendar.OnBackPressed();
                return;
            }
            var dates = answer.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(d => DateTime.TryParseExact(d, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var day) ? day : throw new Screen.ScreenException($"\"{d}\" is no date (yyyy-MM-dd)")).ToList();
            var mode = CalendarMode(calendar);
            if (dates.Count != (mode == 1 ? 2 : 1))
                throw new Screen.ScreenException(mode == 1 ? "the calendar asks for a departure and a return date" : "the calendar asks for one date");
            var response = new Newtonsoft.Json.Linq.JObject { ["DatePickerResponseStatus"] = 0, ["DateSelectionMode"] = mode, ["DepartureDateTime"] = dates[0], ["ReturnDateTime"] = dates.Last() };
            calendar.Answer(response.ToString());
        }

        bool AnswerScan(IList<string> read)
        {
            if (Top is ZXing.Mobile.ZxingActivity camera)
            {
                camera.Answer(string.Join(" ", read));
                return true;
            }
            if (!(Top is Microblink.Forms.Droid.MicroblinkScanActivity document))
                return false;
            if (read.Count != 7)
                throw new Screen.ScreenException("the document scan reads <number> <surname> <given names> <nationality> <birth yyyy-MM-dd> <expiry yyyy-MM-dd> <M|F> (quote names with spaces)");
            DateTime Day(string d) => DateTime.TryParseExact(d, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var day) ? day : throw new Screen.ScreenException($"\"{d}\" is no date (yyyy-MM-dd)");
            document.Answer(read[0], read[1], read[2], read[3], Day(read[4]), Day(read[5]), read[6]);
            return true;
        }

        bool AnswerNative(string button)
        {
            if (Top is Calleto.CalleToActivity calendar)
            {
                AnswerCalendar(calendar, button);
                return true;
            }
            var dialog = AlertDialog.Showing.OfType<AlertDialog>().LastOrDefault();
            if (dialog == null)
                return false;
            var match = dialog.Buttons.FirstOrDefault(b => string.Equals(b.text, button, StringComparison.OrdinalIgnoreCase));
            if (match.text == null)
                match = dialog.Buttons.FirstOrDefault(b => b.text != null && b.text.IndexOf(button, StringComparison.OrdinalIgnoreCase) >= 0);
            if (match.text == null)
                throw new Screen.ScreenException($"the dialog has no button \"{button}\"");
            dialog.Click(match.type);
            return true;
        }
    }
}
