using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GLFA300LButton : GButton
    {
        public GLFA300LButton()
        {
            // Corner radius uses the GI key, while the other sizes use the GLI keys.
            SetDynamicResource(CornerRadiusProperty, "GIButtonCornerRadius");
            SetDynamicResource(FontFamilyProperty, "FALight");
            SetDynamicResource(FontSizeProperty, "GLIButtonFontSize");
            SetDynamicResource(HeightRequestProperty, "GLIButtonHeightRequest");
            SetDynamicResource(PaddingProperty, "GLIButtonPadding");
            SetDynamicResource(WidthRequestProperty, "GLIButtonWidthRequest");
        }
    }
}
