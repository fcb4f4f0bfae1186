/*
 * Settings-tab view whose content comes from its XAML, on the ButtonGridLabelWithIconTemplate
 * base.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.SettingsTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AudpXaml : ButtonGridLabelWithIconTemplate
    {
        public AudpXaml()
        {
            // Builds the compiled XAML tree; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
