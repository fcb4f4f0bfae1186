/*
 * Settings-tab view whose content comes from its XAML, on the ButtonSwitchOneLabelTemplateWithIcon
 * base.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.SettingsTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RmXaml : ButtonSwitchOneLabelTemplateWithIcon
    {
        public RmXaml()
        {
            // Runs in the constructor so the markup elements exist before the view is used.
            InitializeComponent();
        }
    }
}
