// Stands in for Xamarin.Essentials 1.8.1 DeviceDisplay and DisplayInfo: a fixed 1080 x 1920 phone
// display. A test that sets MainDisplayInfo (e.g. to rotate the phone) raises MainDisplayInfoChanged.
using System;

namespace Xamarin.Essentials
{
    public static class DeviceDisplay
    {
        static DisplayInfo _mainDisplayInfo =
            new DisplayInfo(1080, 1920, 2.625, DisplayOrientation.Portrait, DisplayRotation.Rotation0, 60);

        public static DisplayInfo MainDisplayInfo
        {
            get => _mainDisplayInfo;
            // Xamarin.Essentials gives MainDisplayInfo no setter and raises MainDisplayInfoChanged
            // only when the platform reports a change; here any set replaces the display and
            // raises it at once, even with an equal value.
            set
            {
                _mainDisplayInfo = value;
                MainDisplayInfoChanged?.Invoke(null, new DisplayInfoChangedEventArgs(value));
            }
        }

        public static event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged;
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density, DisplayOrientation orientation, DisplayRotation rotation)
            : this(width, height, density, orientation, rotation, 0)
        {
        }

        public DisplayInfo(double width, double height, double density, DisplayOrientation orientation, DisplayRotation rotation, float rate)
        {
            Width = width;
            Height = height;
            Density = density;
            Orientation = orientation;
            Rotation = rotation;
            RefreshRate = rate;
        }

        public double Width { get; }

        public double Height { get; }

        public double Density { get; }

        public DisplayOrientation Orientation { get; }

        public DisplayRotation Rotation { get; }

        public float RefreshRate { get; }
    }

    public class DisplayInfoChangedEventArgs : EventArgs
    {
        public DisplayInfoChangedEventArgs(DisplayInfo displayInfo) => DisplayInfo = displayInfo;

        public DisplayInfo DisplayInfo { get; }
    }

    public enum DisplayOrientation
    {
        Unknown = 0,
        Portrait = 1,
        Landscape = 2
    }

    public enum DisplayRotation
    {
        Unknown = 0,
        Rotation0 = 1,
        Rotation90 = 2,
        Rotation180 = 3,
        Rotation270 = 4
    }
}
