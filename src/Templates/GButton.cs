/*
 * A Button whose border, background and text colours come from three dynamic resources named after
 * its State, so changing State or the theme recolours it live. IsDisabled switches the button off
 * and dims it.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class GButton : Button
    {
        /// <summary>
        /// D, C or E picks the GridD/C/EButton colours; null falls back to D.
        /// </summary>
        public static readonly BindableProperty StateProperty =
            BindableProperty.Create("State",
                typeof(string),
                typeof(GButton),
                "D",
                propertyChanged: HandleStatePropertyChanged);

        public static readonly BindableProperty IsDisabledProperty =
            BindableProperty.Create("IsDisabled",
                typeof(bool),
                typeof(GButton),
                false,
                propertyChanged: IsDisabledPropertyPropertyChanged);

        public GButton()
        {
            BorderWidth = 0.5;
            SetDynamicResource(CornerRadiusProperty, "GridButtonCornerRadius");
            SetDynamicResource(FontFamilyProperty, "DefaultFont");
            SetDynamicResource(FontSizeProperty, "GridButtonFontSize");
            SetDynamicResource(HeightRequestProperty, "GridButtonHeightRequest");
            SetDynamicResource(PaddingProperty, "GridButtonPadding");
            // This call is needed because the default "D" never counts as a change, so
            // HandleStatePropertyChanged does not run while State is unset.
            ConfigureColors(this, "D");
            VerticalOptions = LayoutOptions.Center;
        }

        public string State
        {
            get => (string)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        public bool IsDisabled
        {
            get => (bool)GetValue(IsDisabledProperty);
            set => SetValue(IsDisabledProperty, value);
        }

        private static void HandleStatePropertyChanged(BindableObject bindable, object oldValue, object state)
        {
            ConfigureColors((GButton)bindable, (string)state ?? "D");
        }

        private static void ConfigureColors(GButton control, string state)
        {
            // For example, State "E" gives the keys GridEButtonBorderColor,
            // GridEButtonBackgroundColor and GridEButtonTextColor.
            control.SetDynamicResource(BorderColorProperty, "Grid" + state + "ButtonBorderColor");
            control.SetDynamicResource(BackgroundColorProperty, "Grid" + state + "ButtonBackgroundColor");
            control.SetDynamicResource(TextColorProperty, "Grid" + state + "ButtonTextColor");
        }

        private static void IsDisabledPropertyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // True sets IsEnabled to false and Opacity to 0.5; false sets IsEnabled back to true
            // and Opacity to 1.
            if ((bool)newValue)
            {
                (bindable as GButton).IsEnabled = false;
                (bindable as GButton).Opacity = 0.5;
            }
            else
            {
                (bindable as GButton).IsEnabled = true;
                (bindable as GButton).Opacity = 1;
            }
        }
    }
}
