/*
 * Like AwesomeXS300Label but in the Regular weight, with its font, size and colour taken from
 * resources.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class AwesomeXS400Label : Label
    {
        public AwesomeXS400Label()
        {
            // Font Awesome Regular (400); the glyph is the Text.
            SetDynamicResource(FontFamilyProperty, "FARegular");
            // It uses the same size key as the Light label, so both weights show at one size.
            SetDynamicResource(FontSizeProperty, "FontAwesomeRegularXSFontSize");
            SetDynamicResource(TextColorProperty, "LabelInfoColor");
            VerticalOptions = LayoutOptions.Center;
        }
    }
}
