/*
 * A gapless stack at the top of the spare vertical space it claims.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class StackSE : Stack
    {
        public StackSE()
        {
            VerticalOptions = LayoutOptions.StartAndExpand;
        }
    }
}
