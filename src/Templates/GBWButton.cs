/*
 * Sets up a GButton that stretches horizontally and takes its corner radius, font size, height and
 * font family from dynamic resources.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GBWButton : GButton
    {
        public GBWButton()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            // Thickness(15, 10) gives 15 units left and right and 10 units top and bottom.
            Margin = new Thickness(15, 10);
            SetDynamicResource(CornerRadiusProperty, "GBWButtonCornerRadius");
            SetDynamicResource(FontSizeProperty, "GBWButtonFontSize");
            SetDynamicResource(HeightRequestProperty, "GBWButtonHeightRequest");
            SetDynamicResource(FontFamilyProperty, "Roboto-Medium");
        }
    }
}
