/*
 * Label styled from named resources; SetDynamicResource keeps its font, size, margin and colour in
 * step whenever those resource entries change later.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class InfoTemplate : Label
    {
        public InfoTemplate()
        {
            SetDynamicResource(Label.FontFamilyProperty, "DefaultFont");
            SetDynamicResource(Label.FontSizeProperty, "InfoTextFontSize");
            SetDynamicResource(Label.MarginProperty, "InfoTemplateMargin");
            SetDynamicResource(Label.TextColorProperty, "LabelInfoColor");
        }
    }
}
