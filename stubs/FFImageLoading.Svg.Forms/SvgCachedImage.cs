// Stands in for Xamarin.FFImageLoading.Svg.Forms' SvgCachedImage, a view showing an SVG. Nothing is
// rendered here. Source is object-typed so that a "resource://..." string from a DynamicResource or
// binding is kept as given (the real package turns it into an SvgImageSource); an ImageSource works too.
using Xamarin.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(
                propertyName: "Source",
                returnType: typeof(object),
                declaringType: typeof(SvgCachedImage)
            );
        public object Source
        {
            set { SetValue(SourceProperty, value); }
            get { return GetValue(SourceProperty); }
        }
    }
}
