/*
 * Code-behind for a build-time-compiled XAML view based on ButtonGridLabelWithIconTemplate; the
 * constructor only loads the declared markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AudmXaml : ButtonGridLabelWithIconTemplate
	{
		public AudmXaml ()
		{
			InitializeComponent ();
		}
	}
}
