// Stands in for Xamarin.Essentials 1.8.1 VersionTracking: the versions and builds seen are kept in
// versiontracking.txt in FileSystem.AppDataDirectory (line 1 versions, line 2 builds, '|'-separated).
// Each Track() reads the file, computes the first-launch flags and records the current ones.
// CurrentVersion and CurrentBuild are the installed app's; a test may set them to simulate an update.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Xamarin.Essentials
{
    public static class VersionTracking
    {
        public static string CurrentVersion { get; set; } = "1.0";

        public static string CurrentBuild { get; set; } = "1";

        public static bool IsFirstLaunchEver { get; private set; }

        public static bool IsFirstLaunchForCurrentVersion { get; private set; }

        public static void Track()
        {
            var path = Path.Combine(FileSystem.AppDataDirectory, "versiontracking.txt");
            var lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
            var versions = lines.Length > 0 && lines[0] != "" ? lines[0].Split('|').ToList() : new List<string>();
            var builds = lines.Length > 1 && lines[1] != "" ? lines[1].Split('|').ToList() : new List<string>();

            IsFirstLaunchEver = versions.Count == 0;
            IsFirstLaunchForCurrentVersion = !versions.Contains(CurrentVersion);

            if (IsFirstLaunchForCurrentVersion)
                versions.Add(CurrentVersion);
            if (!builds.Contains(CurrentBuild))
                builds.Add(CurrentBuild);
            File.WriteAllLines(path, new[] { string.Join("|", versions), string.Join("|", builds) });
        }
    }
}
