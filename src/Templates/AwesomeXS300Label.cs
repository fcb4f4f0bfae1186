/*
 * A small icon label, centred vertically, whose font, size and colour all come from application
 * resources.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class AwesomeXS300Label : Label
    {
        public AwesomeXS300Label()
        {
            // Font Awesome Light (300); the glyph is the Text.
            SetDynamicResource(FontFamilyProperty, "FALight");
            SetDynamicResource(FontSizeProperty, "FontAwesomeRegularXSFontSize");
            // These are dynamic resources, so replacing the colour resource recolours labels
            // already on screen.
            SetDynamicResource(TextColorProperty, "LabelInfoColor");
            VerticalOptions = LayoutOptions.Center;
        }
    }
}
