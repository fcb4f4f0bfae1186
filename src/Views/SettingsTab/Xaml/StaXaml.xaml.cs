/*
 * Code-behind deriving from ButtonGridLabelWithIconTemplate; its constructor builds the UI
 * declared in XAML.
 */
using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
    public partial class StaXaml : ButtonGridLabelWithIconTemplate
    { 
        public StaXaml()
        {
            InitializeComponent();
        }
    }
}
