/*
 * Code-behind for a build-time-compiled XAML view based on EmptyGridTemplate; the constructor only
 * loads the declared markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Pages.CFS.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CFSButtonXaml : EmptyGridTemplate
	{
		public CFSButtonXaml ()
		{
			InitializeComponent ();
		}
	}
}
