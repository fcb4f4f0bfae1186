/*
 * Builds on PButton's state colours and click flash. Because it runs after the base constructor,
 * it replaces the font size key and adds keys for corner radius, height and width.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class PLRButton : PButton
    {
        public PLRButton()
        {
            SetDynamicResource(CornerRadiusProperty, "PLRButtonCornerRadius");
            SetDynamicResource(FontSizeProperty, "PLRButtonFontSize");
            SetDynamicResource(HeightRequestProperty, "PLRButtonHeightRequest");
            SetDynamicResource(WidthRequestProperty, "PLRButtonWidthRequest");
        }
    }
}
