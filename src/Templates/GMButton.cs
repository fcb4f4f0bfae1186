using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GMButton : GButton
    {
        public GMButton()
        {
            // Width follows the GMButtonWidthRequest resource, so changing that resource resizes
            // live buttons.
            SetDynamicResource(WidthRequestProperty, "GMButtonWidthRequest");
        }
    }
}
