/*
 * Code-behind for a help page whose content comes entirely from compiled XAML.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class IntroductionPage : BackArrowScrollableView
	{
		public IntroductionPage ()
		{
			// Loads the XAML layout; named elements stay null until this runs.
			InitializeComponent ();
		}
	}
}
