/*
 * Code-behind deriving from BaseGridTemplate; its constructor loads the paired XAML markup.
 */
using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
    public partial class OnewXaml : BaseGridTemplate
    {
        public OnewXaml()
        {
            InitializeComponent();
        }
    }
}
