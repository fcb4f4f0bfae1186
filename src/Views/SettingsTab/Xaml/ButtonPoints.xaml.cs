/*
 * A StackLayout whose layout comes entirely from its compiled XAML markup.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.SettingsTab.Xaml
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ButtonPoints : StackLayout
	{
		public ButtonPoints ()
		{
			// Builds the children declared in the paired XAML.
			InitializeComponent ();
		}
	}
}
