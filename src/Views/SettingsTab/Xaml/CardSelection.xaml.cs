/*
 * Card selection settings view on ArrowGridTemplateWithIcon, whose constructor builds the elements
 * declared in its build-time compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CardSelection : ArrowGridTemplateWithIcon
	{
		public CardSelection()
		{
			InitializeComponent ();
        }
	}
}
