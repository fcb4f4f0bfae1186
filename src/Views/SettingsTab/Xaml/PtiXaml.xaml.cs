/*
 * Code-behind deriving from ArrowGridTemplateWithIcon; its constructor only loads the paired XAML.
 */
using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
    public partial class PtiXaml : ArrowGridTemplateWithIcon
    {
        public PtiXaml()
        {
            InitializeComponent();
        }
    }
}
