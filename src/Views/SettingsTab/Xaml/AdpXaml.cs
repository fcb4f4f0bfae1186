/*
 * Code-behind for a XAML view built on BaseGridTemplate.
 */
using Japanese.Templates;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.SettingsTab.Xaml
{
    public partial class AdpXaml : BaseGridTemplate
    {
        public AdpXaml()
        {
            // Builds the elements defined in the XAML markup; they are null before this call.
            InitializeComponent();
        }
    }
}
