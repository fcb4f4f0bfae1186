/*
 * Code-behind for a XAML-defined control that derives from BaseGridTemplate. The constructor loads
 * the markup, and the class exposes six bindable properties: a command, two strings and four
 * colors. Pages can set or bind these properties. Each property starts at its type's default value
 * and uses one-way binding, so values flow only from the binding source into the control.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonSwitchTemplate : BaseGridTemplate
    {
        public ButtonSwitchTemplate()
        {
            // Builds the element tree from the compiled XAML, so named elements exist only after
            // this call returns.
            InitializeComponent();
        }
        #region "Properties"

        /// <summary>
        /// Registering the property with BindableProperty.Create is what lets Cmd take part in data
        /// binding. Its default is null, so the control has no action until a command is supplied.
        /// </summary>
        public static readonly BindableProperty CmdProperty = BindableProperty.Create(propertyName: nameof(Cmd), returnType: typeof(Command), declaringType: typeof(ButtonSwitchTemplate), defaultValue: default(Command), defaultBindingMode: BindingMode.OneWay);
        public Command Cmd
        {
            // The getter and setter use GetValue and SetValue rather than a backing field, so
            // binding updates and property-changed notifications go through the property store.
            get { return (Command)GetValue(CmdProperty); }
            set { SetValue(CmdProperty, value); }
        }

        /// <summary>
        /// Defaults to null. Consumers that display this text should handle the unset case.
        /// </summary>
        public static readonly BindableProperty MTextProperty = BindableProperty.Create(propertyName: nameof(MText), returnType: typeof(string), declaringType: typeof(ButtonSwitchTemplate), defaultValue: default(string), defaultBindingMode: BindingMode.OneWay);
        public string MText
        {
            get { return (string)GetValue(MTextProperty); }
            set { SetValue(MTextProperty, value); }
        }

        public static readonly BindableProperty PTextProperty = BindableProperty.Create(propertyName: nameof(PText), returnType: typeof(string), declaringType: typeof(ButtonSwitchTemplate), defaultValue: default(string), defaultBindingMode: BindingMode.OneWay);
        public string PText
        {
            get { return (string)GetValue(PTextProperty); }
            set { SetValue(PTextProperty, value); }
        }

        /// <summary>
        /// The four color properties below follow the same pattern. Each stays at default(Color)
        /// until it is set or bound.
        /// </summary>
        public static readonly BindableProperty Text1ColorProperty = BindableProperty.Create(propertyName: nameof(Text1Color), returnType: typeof(Color), declaringType: typeof(ButtonSwitchTemplate), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);
        public Color Text1Color
        {
            get { return (Color)GetValue(Text1ColorProperty); }
            set { SetValue(Text1ColorProperty, value); }
        }

        public static readonly BindableProperty Text2ColorProperty = BindableProperty.Create(propertyName: nameof(Text2Color), returnType: typeof(Color), declaringType: typeof(ButtonSwitchTemplate), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);
        public Color Text2Color
        {
            get { return (Color)GetValue(Text2ColorProperty); }
            set { SetValue(Text2ColorProperty, value); }
        }

        public static readonly BindableProperty Text3ColorProperty = BindableProperty.Create(propertyName: nameof(Text3Color), returnType: typeof(Color), declaringType: typeof(ButtonSwitchTemplate), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);
        public Color Text3Color
        {
            get { return (Color)GetValue(Text3ColorProperty); }
            set { SetValue(Text3ColorProperty, value); }
        }

        public static readonly BindableProperty Text4ColorProperty = BindableProperty.Create(propertyName: nameof(Text4Color), returnType: typeof(Color), declaringType: typeof(ButtonSwitchTemplate), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);
        public Color Text4Color
        {
            get { return (Color)GetValue(Text4ColorProperty); }
            set { SetValue(Text4ColorProperty, value); }
        }

        #endregion
    }
}
