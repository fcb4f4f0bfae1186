/*
 * A grid whose margin follows the InfoMargin resource and changes when that resource changes.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class HelpGrid : Grid
    {
        public HelpGrid()
        {
            SetDynamicResource(MarginProperty, "InfoMargin");
        }
    }
}
