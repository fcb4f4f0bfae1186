// Stands in for Xamarin.Essentials 1.8.1 FileSystem.AppDataDirectory: a real folder on this
// machine, JAPANESE_DATA_DIR when that is set (e.g. a fresh temp folder for a test run), else
// "Japanese" under the user's local application data. It is created on first use.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("JAPANESE_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Japanese");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }
}
