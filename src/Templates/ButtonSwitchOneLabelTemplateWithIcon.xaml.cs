using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    /// <summary>
    /// ButtonSwitchOneLabelTemplate with the icon frame of ArrowGridTemplateWithIcon in front:
    /// icon, Title, the value in Text1, and the minus and plus buttons that both run Cmd with
    /// their own text (MText or PText) as the parameter.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonSwitchOneLabelTemplateWithIcon : BaseGridTemplate
    {
        public static readonly BindableProperty CmdProperty = BindableProperty.Create(nameof(Cmd), typeof(ICommand), typeof(ButtonSwitchOneLabelTemplateWithIcon));
        public ICommand Cmd
        {
            get => (ICommand)GetValue(CmdProperty);
            set => SetValue(CmdProperty, value);
        }

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ButtonSwitchOneLabelTemplateWithIcon));
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly BindableProperty MTextProperty = BindableProperty.Create(nameof(MText), typeof(string), typeof(ButtonSwitchOneLabelTemplateWithIcon));
        public string MText
        {
            get => (string)GetValue(MTextProperty);
            set => SetValue(MTextProperty, value);
        }

        public static readonly BindableProperty PTextProperty = BindableProperty.Create(nameof(PText), typeof(string), typeof(ButtonSwitchOneLabelTemplateWithIcon));
        public string PText
        {
            get => (string)GetValue(PTextProperty);
            set => SetValue(PTextProperty, value);
        }

        public static readonly BindableProperty IconBackgroundColorProperty = BindableProperty.Create(nameof(IconBackgroundColor), typeof(Color), typeof(ButtonSwitchOneLabelTemplateWithIcon));
        public Color IconBackgroundColor
        {
            get => (Color)GetValue(IconBackgroundColorProperty);
            set => SetValue(IconBackgroundColorProperty, value);
        }

        /// <summary>
        /// The icon's source as a plain string, for the SvgCachedImage binding in the XAML.
        /// </summary>
        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(nameof(IconSource), typeof(string), typeof(ButtonSwitchOneLabelTemplateWithIcon));
        public string IconSource
        {
            get => (string)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public ButtonSwitchOneLabelTemplateWithIcon()
        {
            InitializeComponent();
        }
    }
}
