/*
 * Code-behind that pairs a XAML layout, compiled at build time, with a grid-based button template.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class IncCXaml : ButtonGridLabelWithIconTemplate
	{
		public IncCXaml()
		{
			// Builds the XAML-declared children.
			InitializeComponent();
		}
	}
}
