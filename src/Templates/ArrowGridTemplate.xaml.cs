using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    /// <summary>
    /// ArrowGridTemplateWithIcon without the icon: Text1, Text2 and an arrow. A tap runs
    /// OpenPageAsyncCmd or TapCommandAsync, whichever the caller sets, with TapCommandParam.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArrowGridTemplate : BaseGridTemplate
    {
        public static readonly BindableProperty TapCommandAsyncProperty =
           BindableProperty.Create(
               propertyName: "TapCommandAsync",
               returnType: typeof(ICommand),
               declaringType: typeof(ArrowGridTemplate)
           );
        public ICommand TapCommandAsync
        {
            set { SetValue(TapCommandAsyncProperty, value); }
            get { return (ICommand)GetValue(TapCommandAsyncProperty); }
        }

        public ArrowGridTemplate()
        {
            InitializeComponent();
        }
    }
}
