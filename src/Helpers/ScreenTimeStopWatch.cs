using System.Diagnostics;

namespace Japanese.Helpers
{
    /// <summary>
    /// Times how long the deck shows cards; the seconds go to today's ScreenHistory row for the
    /// current mode.
    /// </summary>
    public static class ScreenTimeStopWatch
    {
        private static Stopwatch _stopwatch;

        public static void InitializeScreenTimeStopwatch() => _stopwatch = new Stopwatch();

        public static void StartScreenTimeStopwatch() => _stopwatch?.Start();

        public static void StopScreenTimeStopwatch() => _stopwatch?.Stop();

        public static void StopScreenTimeStopwatchAndToDatabase()
        {
            if (_stopwatch == null)
            {
                return;
            }
            _stopwatch.Stop();
            var seconds = (int)_stopwatch.Elapsed.TotalSeconds;
            if (seconds > 0)
            {
                App.DB.AddScreenHistory(seconds);
            }
            _stopwatch.Reset();
        }

        public static void KillScreenTimeStopwatch() => _stopwatch = null;
    }
}
