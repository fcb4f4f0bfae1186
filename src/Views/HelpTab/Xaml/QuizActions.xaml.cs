/*
 * Grid-based view whose children come from its compiled XAML markup, loaded at construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Xaml
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class QuizActions : Grid
	{
		public QuizActions ()
		{
			InitializeComponent ();
		}
	}
}
