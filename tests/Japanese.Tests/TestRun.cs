using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Japanese.Tests
{
    /// <summary>
    /// The test run's phone: a fresh data folder, set before the app first touches FileSystem, so
    /// the run starts as a new install. App.DB is static, so every test shares it.
    /// </summary>
    static class TestRun
    {
        public static string DataDir { get; private set; }

        [ModuleInitializer]
        internal static void Init()
        {
            DataDir = Path.Combine(Path.GetTempPath(), "japanese-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable("JAPANESE_DATA_DIR", DataDir);
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                try { Directory.Delete(DataDir, true); } catch (IOException) { }
            };
        }
    }
}
