// Stands in for Rg.Plugins.Popup.Animations.Base.BaseAnimation: the timing shared by popup
// animations. Nothing animates here (no platform, as with system animations turned off).
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Animations.Base
{
    public abstract class BaseAnimation
    {
        public uint DurationIn { get; set; } = 200;

        public uint DurationOut { get; set; } = 200;

        public Easing EasingIn { get; set; } = Easing.Linear;

        public Easing EasingOut { get; set; } = Easing.Linear;
    }
}
