/*
 * Code-behind for a XAML view based on EmptyGridTemplate, with its XAML compiled at build time.
 */
using Japanese.Templates;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.SettingsTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PTIButtonXaml : EmptyGridTemplate
    {
        public PTIButtonXaml()
        {
            InitializeComponent();
        }
    }
}
