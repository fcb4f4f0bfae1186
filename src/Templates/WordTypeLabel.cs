/*
 * A label centred vertically in its row, with font, size and colour from resources, so it follows
 * any change to them.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class WordTypeLabel : Label
    {
        public WordTypeLabel()
        {
            SetDynamicResource(FontFamilyProperty, "DefaultFont");
            SetDynamicResource(FontSizeProperty, "WordTypeTextFontSize");
            SetDynamicResource(TextColorProperty, "WordLabelColor");
            VerticalOptions = LayoutOptions.Center;
        }
    }
}
