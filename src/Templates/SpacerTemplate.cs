using Xamarin.Forms;

namespace Japanese.Templates
{
    public class SpacerTemplate : BoxView
    {
        public SpacerTemplate()
        {
            // A HeightRequest set by the page replaces the default height.
            Color = Color.Transparent;
            SetDynamicResource(HeightRequestProperty, "SpacerDefaultHeight");
        }
    }
}
