using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GSButton : GButton
    {
        public GSButton()
        {
            // Width follows the GSButtonWidthRequest resource, so changing that resource resizes
            // live buttons.
            SetDynamicResource(WidthRequestProperty, "GSButtonWidthRequest");
        }
    }
}
