/*
 * Makes a GButton fill and expand across its container horizontally.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GSWButton : GButton
    {
        public GSWButton()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
