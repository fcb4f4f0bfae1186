/*
 * A vertically centred label in the default font at label text size, coloured by the
 * LabelTextColor resource.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GridLabelText : Label
    {
        public GridLabelText()
        {
            SetDynamicResource(FontFamilyProperty, "DefaultFont");
            SetDynamicResource(FontSizeProperty, "LabelTextFontSize");
            SetDynamicResource(TextColorProperty, "LabelTextColor");
            VerticalOptions = LayoutOptions.Center;
        }
    }
}
