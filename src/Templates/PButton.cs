/*
 * Defines a button with a bindable State that picks one of three colour schemes, D, C or E, each a
 * set of border, background and text colour resource keys. Changing State recolours the button
 * through ConfigureColors. Each click on a button with non-blank text shows the C scheme for 200
 * ms and then restores the scheme of the current State.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class PButton : Button
    {
        /// <summary>
        /// The default is "D" and the binding is two-way, so a bound view model sees changes made
        /// on either side.
        /// </summary>
        public static readonly BindableProperty StateProperty =
            BindableProperty.Create("State",
                typeof(string),
                typeof(PButton),
                "D",
                BindingMode.TwoWay,
                propertyChanged: HandleStatePropertyChanged);

        public PButton()
        {
            BorderWidth = 0.5;
            Clicked += ChangeTheColours;
            HorizontalOptions = LayoutOptions.Center;
            // These colour keys match the D case in ConfigureColors, because a State left at its
            // default never raises the change callback and so would otherwise leave the colours
            // unset.
            SetDynamicResource(BackgroundColorProperty, "PageDButtonBackgroundColor");
            SetDynamicResource(BorderColorProperty, "PageDButtonBorderColor");
            SetDynamicResource(FontFamilyProperty, "DefaultFont");
            SetDynamicResource(FontSizeProperty, "PageButtonFontSize");
            SetDynamicResource(PaddingProperty, "PageButtonPadding");
            SetDynamicResource(TextColorProperty, "PageDButtonTextColor");
            VerticalOptions = LayoutOptions.Center;
        }

        public string State
        {
            get => (string)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        private static void HandleStatePropertyChanged(BindableObject bindable, object oldValue, object state)
        {
            PButton sender = (PButton)bindable;

            if (sender != null)
            {
                ConfigureColors(sender, (string)state);
            }
        }
        private async void ChangeTheColours(object sender, EventArgs e)
        {
            // Null, empty or whitespace-only text skips the flash entirely.
            if (String.IsNullOrWhiteSpace(Text))
            {
                return;
            }

            // If State holds an unknown value, the exception from ConfigureColors is caught here
            // and the button keeps the C colours.
            try
            {
                // Shows the C scheme, then after 200 ms reapplies whatever State holds at that
                // moment, so a State change made during the delay is the one that sticks.
                ConfigureColors((PButton)sender, "C");
                await Task.Delay(200);
                ConfigureColors((PButton)sender, State);
            }
            catch (Exception ex)
            {

            }
        }

        private static void ConfigureColors(PButton control, string state)
        {
            // A null State falls back to the D scheme instead of throwing.
            if (state == null)
            {
                state = "D";
            }

            switch (state)
            {
                case "D":
                    control.SetDynamicResource(BorderColorProperty, "PageDButtonBorderColor");
                    control.SetDynamicResource(BackgroundColorProperty, "PageDButtonBackgroundColor");
                    control.SetDynamicResource(TextColorProperty, "PageDButtonTextColor");
                    return;
                case "C":
                    control.SetDynamicResource(BorderColorProperty, "PageCButtonBorderColor");
                    control.SetDynamicResource(BackgroundColorProperty, "PageCButtonBackgroundColor");
                    control.SetDynamicResource(TextColorProperty, "PageCButtonTextColor");
                    return;
                case "E":
                    control.SetDynamicResource(BorderColorProperty, "PageEButtonBorderColor");
                    control.SetDynamicResource(BackgroundColorProperty, "PageEButtonBackgroundColor");
                    control.SetDynamicResource(TextColorProperty, "PageEButtonTextColor");
                    return;
            }

            // Any other value ends up here. The match is case-sensitive, so "d" in lower case also
            // throws.
            throw new Exception("Unhandled value: " + state);
        }
    }
}
