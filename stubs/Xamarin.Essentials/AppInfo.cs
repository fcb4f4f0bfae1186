// Stands in for Xamarin.Essentials 1.8.1 AppInfo.RequestedTheme and AppTheme: the phone asks for
// the light theme unless a test sets another.
namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static AppTheme RequestedTheme { get; set; } = AppTheme.Light;
    }

    public enum AppTheme
    {
        Unspecified = 0,
        Light = 1,
        Dark = 2
    }
}
