/*
 * Gives a GButton no padding on Android and 10 units of left and right padding on other platforms.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GP10Button : GButton
    {
        public GP10Button()
        {
            Padding = Device.RuntimePlatform == Device.Android ? new Thickness(0, 0, 0, 0) : new Thickness(10, 0, 10, 0);
        }
    }
}
