using Xamarin.Forms;

namespace Japanese.Templates
{
    public class WordLabel : Label
    {
        public WordLabel()
        {
            // Size, text and colour are bound by the deck page; the line is centred on the card.
            SetDynamicResource(FontFamilyProperty, "DefaultFont");
            HorizontalOptions = LayoutOptions.Center;
            HorizontalTextAlignment = TextAlignment.Center;
        }
    }
}
