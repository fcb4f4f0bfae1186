// Stands in for Microsoft.AppCenter.Crashes: each error reported is kept in Errors for tests to
// read instead of being sent.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static List<(Exception Exception, IDictionary<string, string> Properties)> Errors { get; } =
            new List<(Exception, IDictionary<string, string>)>();

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            lock (Errors)
                Errors.Add((exception, properties));
        }
    }
}
