using Xamarin.Forms;

namespace Japanese.Templates
{
    public class WordFrame : FrameBorder
    {
        public WordFrame()
        {
            // The deck view model hides a word by giving it this same colour.
            SetDynamicResource(BackgroundColorProperty, "WordBackgroundColor");
            VerticalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
