/*
 * Keeps the text, the icon source and the icon background colour as bindable properties on the
 * grid itself, so a page can set or bind them. InitializeComponent builds the child views from the
 * XAML.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public partial class InfoTemplateWithIcon : Grid
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(InfoTemplateWithIcon));

        /// <summary>
        /// It is created with no default value, so reading it before any set gives the Color type's
        /// default rather than a chosen colour.
        /// </summary>
        public static readonly BindableProperty IconBackgroundColorProperty =
            BindableProperty.Create(nameof(IconBackgroundColor), typeof(Color), typeof(InfoTemplateWithIcon));

        public static readonly BindableProperty IconSourceProperty =
            BindableProperty.Create(nameof(IconSource), typeof(string), typeof(InfoTemplateWithIcon));

        public InfoTemplateWithIcon()
        {
            InitializeComponent();
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color IconBackgroundColor
        {
            get => (Color)GetValue(IconBackgroundColorProperty);
            set => SetValue(IconBackgroundColorProperty, value);
        }

        public string IconSource
        {
            get => (string)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }
    }
}
