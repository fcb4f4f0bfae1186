/*
 * A vertically centred label in the default font at label text size, coloured by the
 * LabelLinkColor resource.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GridLabelLink : Label
    {
        public GridLabelLink()
        {
            SetDynamicResource(FontFamilyProperty, "DefaultFont");
            SetDynamicResource(FontSizeProperty, "LabelTextFontSize");
            SetDynamicResource(TextColorProperty, "LabelLinkColor");
            VerticalOptions = LayoutOptions.Center;
        }
    }
}
