/*
 * Sets up a GButton whose width request is bound to its own dynamic resource, so the width updates
 * whenever that resource value changes.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GSButton : GButton
    {
        public GSButton()
        {
            SetDynamicResource(WidthRequestProperty, "GSButtonWidthRequest");
        }

        private static void IsDisabledPropertyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((bool)newValue)
            {
                (bindable as GSButton).IsEnabled = false;
                (bindable as GSButton).Opacity = 0.5;
            }
            else
            {
                (bindable as GSButton).IsEnabled = true;
                (bindable as GSButton).Opacity = 1;
            }
        }
    }
}
