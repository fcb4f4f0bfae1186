// Stands in for the phone's UI thread (Android's Looper and Handler): work posted with
// Device.BeginInvokeOnMainThread or by awaits on the main thread waits in a queue until a test runs it,
// and Device.StartTimer ticks on a clock that only moves when a test advances it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Platform
{
    public static partial class Phone
    {
        class MainContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Phone.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => Run(() => d(state));
        }

        class Timer
        {
            public TimeSpan Due;
            public TimeSpan Interval;
            public Func<bool> Callback;
        }

        static readonly MainContext _context = new MainContext();
        static readonly Queue<Action> _posted = new Queue<Action>();
        static readonly List<Timer> _timers = new List<Timer>();

        /// <summary>The stand-in clock: time passed since the process started, moved by Advance.</summary>
        public static TimeSpan Now { get; private set; }

        /// <summary>Timers started with Device.StartTimer that have not ended yet.</summary>
        public static int TimerCount => _timers.Count;

        internal static void Post(Action action)
        {
            lock (_posted)
            {
                _posted.Enqueue(action);
                Monitor.PulseAll(_posted);
            }
        }

        internal static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            _timers.Add(new Timer { Due = Now + interval, Interval = interval, Callback = callback });
        }

        /// <summary>Runs the action on the main thread, then the work it posted.</summary>
        public static void Run(Action action)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(_context);
            try
            {
                action();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            RunPending();
        }

        /// <summary>Runs the work posted to the main thread until none is left.</summary>
        public static void RunPending()
        {
            while (true)
            {
                Action next;
                lock (_posted)
                {
                    if (_posted.Count == 0)
                        return;
                    next = _posted.Dequeue();
                }
                var previous = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(_context);
                try
                {
                    next();
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previous);
                }
            }
        }

        /// <summary>Runs posted work, waiting for more (from background tasks) until the condition holds.</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (true)
            {
                RunPending();
                if (condition())
                    return true;
                var left = end - DateTime.UtcNow;
                if (left <= TimeSpan.Zero)
                    return false;
                lock (_posted)
                {
                    if (_posted.Count == 0)
                        Monitor.Wait(_posted, TimeSpan.FromMilliseconds(Math.Min(20, left.TotalMilliseconds)));
                }
            }
        }

        /// <summary>
        /// Moves the clock on: each timer due by then fires in time order (a timer whose callback returns
        /// true fires again after its interval; one started with no interval fires once per call), with
        /// the posted work run after each tick.
        /// </summary>
        public static void Advance(TimeSpan time)
        {
            var end = Now + time;
            var fired = new HashSet<Timer>();
            RunPending();
            while (true)
            {
                Timer next = null;
                foreach (var t in _timers)
                    if (t.Due <= end && !(t.Interval <= TimeSpan.Zero && fired.Contains(t)) && (next == null || t.Due < next.Due))
                        next = t;
                if (next == null)
                    break;
                if (next.Due > Now)
                    Now = next.Due;
                fired.Add(next);
                var again = false;
                Run(() => again = next.Callback());
                if (again)
                    next.Due = Now + next.Interval;
                else
                    _timers.Remove(next);
            }
            Now = end;
        }
    }
}
