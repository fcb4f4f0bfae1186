/*
 * Code-behind for a Grid view whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HomeTab.Xaml
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ActiveDays : Grid
	{
		public ActiveDays()
		{
			// Builds the XAML-declared children, so they exist only after this call.
			InitializeComponent();
		}
	}
}
