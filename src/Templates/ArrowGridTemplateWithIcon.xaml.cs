/*
 * Provides a grid template with an icon, exposing icon text, icon background color and icon source
 * as bindable properties. The constructor first builds the XAML-defined tree, then subscribes to
 * the base class's disabled-change event. The handler dims the SvgFrame element to half opacity
 * while disabled and restores full opacity otherwise.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Japanese.Templates
{
    public partial class ArrowGridTemplateWithIcon : BaseGridTemplate
    {
        /// <summary>
        /// TwoWay is the default binding mode, so a value set on the template can flow back to a
        /// bound source. No default value is supplied.
        /// </summary>
        public static readonly BindableProperty IconTextProperty =
           BindableProperty.Create(
               propertyName: "IconText",
               returnType: typeof(string),
               declaringType: typeof(ArrowGridTemplateWithIcon),
               defaultBindingMode: BindingMode.TwoWay
           );
        public string IconText
        {
            set { SetValue(IconTextProperty, value); }
            get { return (string)GetValue(IconTextProperty); }
        }

        public static readonly BindableProperty IconBackgroundColorProperty =
           BindableProperty.Create(
               propertyName: "IconBackgroundColor",
               returnType: typeof(Color),
               declaringType: typeof(ArrowGridTemplateWithIcon),
               defaultBindingMode: BindingMode.TwoWay
           );
        public Color IconBackgroundColor
        {
            set { SetValue(IconBackgroundColorProperty, value); }
            get {return (Color)GetValue(IconBackgroundColorProperty); }
        }

        public static readonly BindableProperty IconSourceProperty =
            BindableProperty.Create(
               propertyName: "IconSource",
               returnType: typeof(string),
               declaringType: typeof(ArrowGridTemplateWithIcon),
               defaultBindingMode: BindingMode.TwoWay
            );
        public string IconSource
        {
            set { SetValue(IconSourceProperty, value); }
            get { return (string)GetValue(IconSourceProperty); }
        }
        public ArrowGridTemplateWithIcon()
        {
            InitializeComponent();
            // The subscription comes after InitializeComponent, which assigns SvgFrame before the
            // handler can run.
            IsDisabledChanged += ArrowGridTemplateWithIcon_IsDisabledChanged;
        }

        private void ArrowGridTemplateWithIcon_IsDisabledChanged()
        {
            // The opacity changes only when the event is raised. The constructor does not call
            // this handler, so it does not apply the current state at creation.
            if (IsDisabled)
            {
                SvgFrame.Opacity = 0.5;
            }
            else
            {
                SvgFrame.Opacity = 1;
            }
        }
    }
}
