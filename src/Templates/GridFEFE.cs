/*
 * A Grid that fills and expands its parent both horizontally and vertically.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GridFEFE : Grid
    {
        public GridFEFE()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
