// Stands in for Xam.Plugin.LatestVersion: no store is asked. The installed version counts as the
// latest unless a test sets UsingLatestVersion; requests are counted for tests to read.
using System.Threading.Tasks;

namespace Plugin.LatestVersion
{
    public static class CrossLatestVersion
    {
        public static LatestVersionImplementation Current { get; } = new LatestVersionImplementation();
    }

    public class LatestVersionImplementation
    {
        public bool UsingLatestVersion { get; set; } = true;

        public int CheckCount { get; private set; }

        public int OpenAppInStoreCount { get; private set; }

        public Task<bool> IsUsingLatestVersion()
        {
            CheckCount++;
            return Task.FromResult(UsingLatestVersion);
        }

        public Task OpenAppInStore()
        {
            OpenAppInStoreCount++;
            return Task.CompletedTask;
        }
    }
}
