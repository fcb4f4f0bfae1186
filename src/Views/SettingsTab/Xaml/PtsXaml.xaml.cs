/*
 * Code-behind for a compiled XAML view extending ButtonSwitchOneLabelTemplateWithIcon.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.SettingsTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PtsXaml : ButtonSwitchOneLabelTemplateWithIcon
    {
        public PtsXaml()
        {
            // Builds the elements declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
