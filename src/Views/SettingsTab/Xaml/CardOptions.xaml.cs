/*
 * Settings view built on ArrowGridTemplateWithIcon; the constructor loads its layout from XAML
 * compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CardOptions : ArrowGridTemplateWithIcon
	{
		public CardOptions()
		{
			InitializeComponent ();
        }
	}
}
