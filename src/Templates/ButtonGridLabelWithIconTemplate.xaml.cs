/*
 * Adds a caption, button text, button state, command and icon properties to those inherited from
 * BaseGridTemplate. The constructor builds the XAML-declared layout, and its bindings read these
 * values. BtnState starts at "D" and the other properties start unset.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    /// <summary>
    /// An icon, a caption (Text) and one button showing BtnText in BtnState; the button runs
    /// Command with BtnText as the parameter.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonGridLabelWithIconTemplate : BaseGridTemplate
    {
        /// <summary>
        /// Separate from the inherited Text1 and Text2. No default is given, so it starts null, and
        /// a Label bound to null shows nothing.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ButtonGridLabelWithIconTemplate));
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Defaults to "D", which matches GButton's own default, so an unbound button keeps the D
        /// colour set.
        /// </summary>
        public static readonly BindableProperty BtnStateProperty = BindableProperty.Create(nameof(BtnState), typeof(string), typeof(ButtonGridLabelWithIconTemplate), "D");
        public string BtnState
        {
            get => (string)GetValue(BtnStateProperty);
            set => SetValue(BtnStateProperty, value);
        }

        public static readonly BindableProperty BtnTextProperty = BindableProperty.Create(nameof(BtnText), typeof(string), typeof(ButtonGridLabelWithIconTemplate));
        public string BtnText
        {
            get => (string)GetValue(BtnTextProperty);
            set => SetValue(BtnTextProperty, value);
        }

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ButtonGridLabelWithIconTemplate));
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// No default is passed, so the Color struct's default value applies until a binding sets
        /// one.
        /// </summary>
        public static readonly BindableProperty IconBackgroundColorProperty = BindableProperty.Create(nameof(IconBackgroundColor), typeof(Color), typeof(ButtonGridLabelWithIconTemplate));
        public Color IconBackgroundColor
        {
            get => (Color)GetValue(IconBackgroundColorProperty);
            set => SetValue(IconBackgroundColorProperty, value);
        }

        /// <summary>
        /// The icon's source as a plain string, for the SvgCachedImage binding in the XAML.
        /// </summary>
        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(nameof(IconSource), typeof(string), typeof(ButtonGridLabelWithIconTemplate));
        public string IconSource
        {
            get => (string)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public ButtonGridLabelWithIconTemplate()
        {
            // Must run before anything reads the named elements declared in the XAML, because this
            // call creates them.
            InitializeComponent();
        }
    }
}
