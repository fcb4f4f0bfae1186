/*
 * Bold label whose size, font, margin and colour track named resources, stretched to fill the
 * available width.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class SubHeader : Label
    {
        public SubHeader()
        {
            SetDynamicResource(Label.FontSizeProperty, "SubHeaderTextFontSize");
            SetDynamicResource(Label.FontFamilyProperty, "SemiBoldFont");
            SetDynamicResource(Label.MarginProperty, "SubHeaderMargin");
            SetDynamicResource(Label.TextColorProperty, "SubHeaderTextColor");
            // These two settings are fixed values that resource changes do not affect.
            this.HorizontalOptions = LayoutOptions.FillAndExpand;
            this.FontAttributes = FontAttributes.Bold;
        }
    }
}
