/*
 * A gapless stack that fills and takes spare vertical space.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class StackFE : Stack
    {
        public StackFE()
        {
            VerticalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
