/*
 * Code-behind that pairs a XAML layout, compiled at build time, with a switch-and-label base
 * template.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FsXaml : ButtonSwitchOneLabelTemplateWithIcon
	{
		public FsXaml ()
		{
			// Builds the elements declared in the XAML.
			InitializeComponent ();
		}
	}
}
