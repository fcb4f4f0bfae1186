// Stands in for the Android project's part of the app: its activity (Forms.Init, LoadApplication) and
// the device services it registers for the app's interfaces (ISoundMethods, IStatusBarVisibility).
using Japanese;
using Japanese.Interfaces;
using Xamarin.Forms;

namespace Platform
{
    public static partial class Phone
    {
        /// <summary>The ringer switch: what ISoundMethods.IsDeviceSilent reports.</summary>
        public static bool Silent { get; set; }

        /// <summary>The last value the app gave IStatusBarVisibility, null if none yet.</summary>
        public static bool? StatusBarVisible { get; private set; }

        /// <summary>
        /// Starts the app as the phone would: the platform is set up (once per process), the device
        /// services registered, a new App created, shown and started, and the work its start posted run.
        /// </summary>
        public static App Start()
        {
            DependencyService.RegisterSingleton<ISoundMethods>(new SoundMethods());
            DependencyService.RegisterSingleton<IStatusBarVisibility>(new StatusBar());
            return Launch(() => new App());
        }

        class SoundMethods : ISoundMethods
        {
            public bool IsDeviceSilent() => Silent;
        }

        class StatusBar : IStatusBarVisibility
        {
            public void SetStatusBarVisible(bool visible) => StatusBarVisible = visible;
        }
    }
}
