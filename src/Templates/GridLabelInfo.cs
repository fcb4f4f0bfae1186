/*
 * A vertically centred label in the default font at list text size, coloured by the LabelInfoColor
 * resource.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GridLabelInfo : Label
    {
        public GridLabelInfo()
        {
            SetDynamicResource(FontFamilyProperty, "DefaultFont");
            SetDynamicResource(FontSizeProperty, "ListTextFontSize");
            SetDynamicResource(TextColorProperty, "LabelInfoColor");
            VerticalOptions = LayoutOptions.Center;
        }
    }
}
