/*
 * Sets up a GButton whose width request is bound to a dynamic resource, so the width updates
 * whenever that resource value changes.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GMButton : GButton
    {
        public GMButton()
        {
            SetDynamicResource(WidthRequestProperty, "GMButtonWidthRequest");
        }

        private static void IsDisabledPropertyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((bool)newValue)
            {
                (bindable as GMButton).IsEnabled = false;
                (bindable as GMButton).Opacity = 0.5;
            }
            else
            {
                (bindable as GMButton).IsEnabled = true;
                (bindable as GMButton).Opacity = 1;
            }
        }
    }
}
