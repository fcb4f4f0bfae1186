/*
 * Same shape as RmXaml: a XAML-defined view over ButtonSwitchOneLabelTemplateWithIcon.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.SettingsTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RpXaml : ButtonSwitchOneLabelTemplateWithIcon
    {
        public RpXaml()
        {
            // Instantiates the markup that XamlCompilation compiled at build time.
            InitializeComponent();
        }
    }
}
