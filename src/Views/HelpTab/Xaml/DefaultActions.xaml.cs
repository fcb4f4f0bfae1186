/*
 * Backs a Grid whose layout comes from XAML compiled at build time.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Xaml
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DefaultActions : Grid
	{
		public DefaultActions()
		{
			// Creates the child views declared in the paired XAML markup.
			InitializeComponent ();
		}
	}
}
