/*
 * Help page code-behind whose content is all declared in paired XAML.
 */
using Xamarin.Forms;
using Japanese.Templates;
using Plugin.LatestVersion;
using Plugin.StoreReview;


namespace Japanese.Views.HelpTab.Pages
{
	public partial class DeckPage : BackArrowScrollableView
	{
		public DeckPage()
		{
			// Builds the controls declared in the XAML markup.
			InitializeComponent();
		}
	}
}
