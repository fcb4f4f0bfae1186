// Stands in for Rg.Plugins.Popup.Pages.PopupPage: a page shown over the current page by
// PopupNavigation, with the animation it would play.
using Rg.Plugins.Popup.Animations.Base;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(
                propertyName: "Animation",
                returnType: typeof(BaseAnimation),
                declaringType: typeof(PopupPage)
            );
        public BaseAnimation Animation
        {
            set { SetValue(AnimationProperty, value); }
            get { return (BaseAnimation)GetValue(AnimationProperty); }
        }
    }
}
