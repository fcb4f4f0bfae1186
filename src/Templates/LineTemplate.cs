/*
 * A horizontal rule that fills its parent's width, with its colour and thickness taken from app
 * resources.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class LineTemplate : BoxView
    {
        public LineTemplate()
        {
            SetDynamicResource(ColorProperty, "LineColor");
            SetDynamicResource(HeightRequestProperty, "LineHeight");
            HorizontalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
