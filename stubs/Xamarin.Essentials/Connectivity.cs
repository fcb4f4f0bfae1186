// Stands in for Xamarin.Essentials 1.8.1 Connectivity and NetworkAccess: the phone has no
// internet unless a test sets NetworkAccess.
namespace Xamarin.Essentials
{
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess { get; set; } = NetworkAccess.None;
    }

    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }
}
