/*
 * Builds on PButton with the same corner radius, height and width keys as PLRButton. It switches
 * the font family to the FALight key and keeps PButton's font size key.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class PLRFALButton : PButton
    {
        public PLRFALButton()
        {
            SetDynamicResource(CornerRadiusProperty, "PLRButtonCornerRadius");
            SetDynamicResource(FontFamilyProperty, "FALight");
            SetDynamicResource(HeightRequestProperty, "PLRButtonHeightRequest");
            SetDynamicResource(WidthRequestProperty, "PLRButtonWidthRequest");
        }
    }
}
