/*
 * A bold label whose font, size, margin and colour follow the header dynamic resources; EntryGrid
 * places one above its input.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class HeaderTemplate : Label
    {
        public HeaderTemplate()
        {
            SetDynamicResource(FontFamilyProperty, "DefaultFont");
            SetDynamicResource(FontSizeProperty, "HeaderTextFontSize");
            SetDynamicResource(MarginProperty, "HeaderMargin");
            SetDynamicResource(TextColorProperty, "HeaderTextColor");
            FontAttributes = FontAttributes.Bold;
        }
    }
}
