/*
 * Sets up a GButton whose corner radius, font family, font size, padding, height and width all
 * come from dynamic resources, so they follow later changes to those resource values.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GLFA300LButton : GButton
    {
        public GLFA300LButton()
        {
            SetDynamicResource(CornerRadiusProperty, "GLIButtonCornerRadius");
            SetDynamicResource(FontFamilyProperty, "FALight");
            SetDynamicResource(FontSizeProperty, "GLIButtonFontSize");
            SetDynamicResource(HeightRequestProperty, "GLIButtonHeightRequest");
            SetDynamicResource(PaddingProperty, "GLIButtonPadding");
            SetDynamicResource(WidthRequestProperty, "GLIButtonWidthRequest");
        }
    }
}
