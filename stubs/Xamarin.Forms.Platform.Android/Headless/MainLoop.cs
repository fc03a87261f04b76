// Stand-in for the Android main thread (Looper) that Xamarin.Forms.Platform.Android posts to:
// one thread running the queued work in order, installed as its SynchronizationContext so
// awaits in the app return to it. A host waits on WaitIdle to know the screen has settled.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Forms.Platform.Android.Headless
{
    public sealed class MainLoop : SynchronizationContext
    {
        static readonly object gate = new object();
        static MainLoop current;

        readonly Queue<(SendOrPostCallback callback, object state, bool background)> queue = new Queue<(SendOrPostCallback, object, bool)>();
        long lastWork;
        bool running;
        int busyTickers;

        /// <summary>Raised on the main thread each time the queue runs empty.</summary>
        public event Action Drained;

        /// <summary>Errors thrown by posted work (as on the phone, an unhandled one would end the app).</summary>
        public readonly List<Exception> Errors = new List<Exception>();

        public Thread Thread { get; private set; }

        MainLoop() { }

        /// <summary>The app's main thread, started on first use.</summary>
        public static MainLoop Current
        {
            get
            {
                lock (gate)
                {
                    if (current == null)
                    {
                        var loop = new MainLoop();
                        var started = new ManualResetEventSlim();
                        loop.Thread = new Thread(() => { SynchronizationContext.SetSynchronizationContext(loop); started.Set(); loop.Run(); })
                        {
                            IsBackground = true,
                            Name = "main"
                        };
                        loop.Thread.Start();
                        started.Wait();
                        HttpActivity.Start();
                        BindLooper(loop);
                        current = loop;
                    }
                    return current;
                }
            }
        }

        static Timer looperPoll;

        // Android's own main looper (Handler.Post, RunOnUiThread) runs on this same thread.
        static void BindLooper(MainLoop loop)
        {
            var looper = global::Android.OS.Looper.MainLooper;
            loop.InvokeAsync(() => looper.BindToCurrentThread()).Wait();
            looper.Posted += () => loop.Post(_ => looper.RunPending(), null);
            looperPoll = new Timer(_ =>
            {
                if (looper.PendingCount > 0)
                    loop.PostBackground(() => looper.RunPending());
            }, null, 50, 50);
        }

        public bool IsMainThread => Thread.CurrentThread == Thread;

        /// <summary>
        /// The base SynchronizationContext hands Post to the thread pool, where items may run in
        /// parallel and out of order; here every post joins the one main-thread queue and runs in
        /// the order it came.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state) => Enqueue(d, state, false);

        /// <summary>Posts work that does not keep the screen from being idle (timer ticks).</summary>
        public void PostBackground(Action action) => Enqueue(_ => action(), null, true);

        void Enqueue(SendOrPostCallback d, object state, bool background)
        {
            lock (queue)
            {
                queue.Enqueue((d, state, background));
                if (!background)
                    lastWork = Clock.Now;
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>
        /// The base SynchronizationContext runs Send on the caller's own thread; here the callback
        /// runs on the main thread while the caller blocks. A call already on the main thread runs
        /// inline, since waiting there for its own queue would never return.
        /// </summary>
        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            InvokeAsync(() => d(state)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The base class returns a new, plain SynchronizationContext here; returning this keeps
        /// every copy posting to the same main queue.
        /// </summary>
        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Runs an action on the main thread and completes when it has run.</summary>
        public Task InvokeAsync(Action action)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(_ =>
            {
                try { action(); done.SetResult(true); }
                catch (Exception e) { done.SetException(e); }
            }, null);
            return done.Task;
        }

        public Task<T> InvokeAsync<T>(Func<T> func)
        {
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(_ =>
            {
                try { done.SetResult(func()); }
                catch (Exception e) { done.SetException(e); }
            }, null);
            return done.Task;
        }

        internal void TickerBusy(bool busy)
        {
            lock (queue)
            {
                busyTickers += busy ? 1 : -1;
                if (busyTickers < 0) busyTickers = 0;
                lastWork = Clock.Now;
                Monitor.PulseAll(queue);
            }
        }

        void Run()
        {
            while (true)
            {
                (SendOrPostCallback callback, object state, bool background) item;
                bool drained = false;
                lock (queue)
                {
                    while (queue.Count == 0)
                        Monitor.Wait(queue);
                    item = queue.Dequeue();
                    running = true;
                }
                try
                {
                    item.callback(item.state);
                }
                catch (Exception e)
                {
                    // Unlike Android's main thread, where an uncaught exception from posted work
                    // ends the process, the error is only stored and printed, and the loop goes on
                    // with the next item.
                    lock (Errors) Errors.Add(e);
                    Console.Error.WriteLine("[main] unhandled: " + e);
                }
                lock (queue)
                {
                    running = false;
                    if (!item.background)
                        lastWork = Clock.Now;
                    drained = queue.Count == 0;
                }
                if (drained)
                {
                    try { Drained?.Invoke(); }
                    catch (Exception e) { lock (Errors) Errors.Add(e); Console.Error.WriteLine("[main] " + e); }
                }
            }
        }

        /// <summary>
        /// Waits until the main thread has nothing to do, no HTTP request is in flight, no animation
        /// runs and nothing new came for <paramref name="quiet"/>; gives up after <paramref name="max"/>.
        /// Returns whether it settled.
        /// </summary>
        public bool WaitIdle(TimeSpan quiet, TimeSpan max)
        {
            if (IsMainThread)
                throw new InvalidOperationException("WaitIdle on the main thread would never settle.");
            var until = Clock.Now + (long)max.TotalMilliseconds;
            lock (queue)
            {
                while (true)
                {
                    var now = Clock.Now;
                    bool idle = queue.Count == 0 && !running && busyTickers == 0 && HttpActivity.InFlight == 0;
                    if (idle && now - lastWork >= quiet.TotalMilliseconds && now - HttpActivity.LastChange >= quiet.TotalMilliseconds)
                        return true;
                    if (now >= until)
                        return false;
                    Monitor.Wait(queue, 20);
                }
            }
        }
    }

    internal static class Clock
    {
        static readonly Stopwatch watch = Stopwatch.StartNew();
        public static long Now => watch.ElapsedMilliseconds;
    }

    /// <summary>Counts HttpClient requests in flight (through the runtime's own diagnostics events).</summary>
    public static class HttpActivity
    {
        static int inFlight;
        static long lastChange = long.MinValue / 2;
        static int started;

        public static int InFlight => Volatile.Read(ref inFlight);
        internal static long LastChange => Volatile.Read(ref lastChange);

        internal static void Start()
        {
            if (Interlocked.Exchange(ref started, 1) == 1)
                return;
            DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(listener =>
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(new Observer<KeyValuePair<string, object>>(OnEvent), name => true);
            }));
        }

        static void OnEvent(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.HttpRequestOut.Start")
                Interlocked.Increment(ref inFlight);
            else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
            {
                if (Interlocked.Decrement(ref inFlight) < 0)
                    Interlocked.Exchange(ref inFlight, 0);
            }
            else
                return;
            Volatile.Write(ref lastChange, Clock.Now);
        }

        sealed class Observer<T> : IObserver<T>
        {
            readonly Action<T> next;
            public Observer(Action<T> next) { this.next = next; }
            public void OnCompleted() { }
            public void OnError(Exception error) { }
            public void OnNext(T value) => next(value);
        }
    }
}
