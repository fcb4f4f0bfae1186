// Stands in for Xamarin.Essentials 1.8.1 DeviceInfo, DeviceIdiom and DeviceType: a virtual phone
// named after this machine and reporting this machine's OS version. Tests may set any property.
using System;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        /// <summary>
        /// Xamarin.Essentials reads each of these from the platform and lets none be set; here they
        /// start at fixed values and any of them may be set.
        /// </summary>
        public static string Model { get; set; } = "Virtual phone";

        public static string Manufacturer { get; set; } = "Stand-in";

        public static string Name { get; set; } = Environment.MachineName;

        public static string VersionString { get; set; } = Environment.OSVersion.Version.ToString();

        public static DeviceIdiom Idiom { get; set; } = DeviceIdiom.Phone;

        public static DeviceType DeviceType { get; set; } = DeviceType.Virtual;
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        readonly string _deviceIdiom;

        DeviceIdiom(string deviceIdiom) => _deviceIdiom = deviceIdiom;

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");

        public static DeviceIdiom Tablet { get; } = new DeviceIdiom("Tablet");

        public bool Equals(DeviceIdiom other) => _deviceIdiom == other._deviceIdiom;

        public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);

        public override int GetHashCode() => _deviceIdiom?.GetHashCode() ?? 0;

        public override string ToString() => _deviceIdiom ?? string.Empty;

        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);

        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
    }

    public enum DeviceType
    {
        Unknown = 0,
        Physical = 1,
        Virtual = 2
    }
}
