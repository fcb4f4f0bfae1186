/*
 * A label whose font, size and text colour follow three app resources and update whenever those
 * resources change.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class InfoLabel : Label
    {
        public InfoLabel()
        {
            SetDynamicResource(FontFamilyProperty, "DefaultFont");
            SetDynamicResource(FontSizeProperty, "InfoTextFontSize");
            SetDynamicResource(TextColorProperty, "LabelInfoColor");
        }
    }
}
