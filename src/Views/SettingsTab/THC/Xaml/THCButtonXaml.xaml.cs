/*
 * Partial code-behind for a XAML view built on EmptyGridTemplate.
 */
using Japanese.Views;
using Xamarin.Forms;
using Templates = Japanese.Templates;

namespace Japanese.Views.SettingsTab.THC.Xaml
{
    public partial class THCButtonXaml : Templates.EmptyGridTemplate
    {
        public THCButtonXaml()
        {
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
