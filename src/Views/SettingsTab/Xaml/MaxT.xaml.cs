/*
 * Code-behind that pairs a XAML layout, compiled at build time, with the switch-and-label base
 * template.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MaxT : ButtonSwitchOneLabelTemplateWithIcon
	{
		public MaxT ()
		{
			// Loads the compiled XAML content.
			InitializeComponent ();
		}
	}
}
