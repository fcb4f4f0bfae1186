/*
 * Code-behind that pairs compiled XAML with ArrowGridTemplateWithIcon; the constructor builds the
 * elements the markup declares.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.SettingsTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ThrXaml : Templates.ArrowGridTemplateWithIcon
    {
        public ThrXaml()
        {
            InitializeComponent();
        }
    }
}
