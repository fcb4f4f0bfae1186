using System;
using Xamarin.Essentials;

namespace Japanese
{
    /// <summary>
    /// What every log item says about where it came from.
    /// </summary>
    public class DeviceLog : LogBase
    {
        public string DeviceModel { get; set; } = DeviceInfo.Model;
        public string DeviceName { get; set; } = DeviceInfo.Name;
        public string OsVersion { get; set; } = DeviceInfo.VersionString;
        public string AppVersion { get; set; } = VersionTracking.CurrentVersion;
        public DateTime UtcNow { get; set; } = DateTime.UtcNow;
    }

    /// <summary>
    /// Sent on each start: database usage and the device's speed figures.
    /// </summary>
    public class StartLog : DeviceLog
    {
        public int Launches { get; set; }
        public string DbDate { get; set; }
        public int Phrases { get; set; }
        public int Selected { get; set; }
        public int CPUSpeed { get; set; }
        public int DBSpeed { get; set; }
    }

    /// <summary>
    /// Sent when the deck stops: how many cards were shown in each mode.
    /// </summary>
    public class ViewsLog : DeviceLog
    {
        public int Learn { get; set; }
        public int Practice { get; set; }
        public int Quiz { get; set; }
    }

    /// <summary>
    /// A suggestion, issue or question sent from the feedback page.
    /// </summary>
    public class FeedbackLog : DeviceLog
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Message { get; set; }
        public int FbType { get; set; }
    }
}
