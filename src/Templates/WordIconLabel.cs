using Xamarin.Forms;

namespace Japanese.Templates
{
    public class WordIconLabel : Label
    {
        public WordIconLabel()
        {
            // A Font Awesome glyph centred in its tap area on the card.
            SetDynamicResource(FontFamilyProperty, "FALight");
            SetDynamicResource(FontSizeProperty, "ArrowFontSize");
            SetDynamicResource(TextColorProperty, "WordLabelColor");
            HorizontalOptions = LayoutOptions.Center;
            VerticalOptions = LayoutOptions.Center;
        }
    }
}
