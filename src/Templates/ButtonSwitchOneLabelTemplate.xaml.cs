/*
 * A reusable grid template whose four bindable properties (a command and three strings) can be set
 * or data-bound from XAML. The constructor builds the paired markup, which presumably binds its
 * controls to these properties.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public partial class ButtonSwitchOneLabelTemplate : BaseGridTemplate
    {
        /// <summary>
        /// The registered name "Cmd" must match the wrapper property name so XAML bindings resolve;
        /// it defaults to null.
        /// </summary>
        public static readonly BindableProperty CmdProperty =
         BindableProperty.Create("Cmd", typeof(Command), typeof(ButtonSwitchOneLabelTemplate), default(Command));
        public Command Cmd
        {
            get => (Command)GetValue(CmdProperty);
            set => SetValue(CmdProperty, value);
        }

        public static readonly BindableProperty TitleProperty =
         BindableProperty.Create("Title", typeof(string), typeof(ButtonSwitchOneLabelTemplate), null);
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Has a null default, like Title and PText, so bound text is empty until set.
        /// </summary>
        public static readonly BindableProperty MTextProperty =
         BindableProperty.Create("MText", typeof(string), typeof(ButtonSwitchOneLabelTemplate), null);
        public string MText
        {
            get => (string)GetValue(MTextProperty);
            set => SetValue(MTextProperty, value);
        }

        public static readonly BindableProperty PTextProperty =
         BindableProperty.Create("PText", typeof(string), typeof(ButtonSwitchOneLabelTemplate), null);
        public string PText
        {
            get => (string)GetValue(PTextProperty);
            set => SetValue(PTextProperty, value);
        }

        public ButtonSwitchOneLabelTemplate()
        {
            // This loads the paired XAML, so it must run before any named child element is used.
            InitializeComponent();
        }
    }
}
