/*
 * Settings view extending ArrowGridTemplateWithIcon; its constructor loads the compiled XAML
 * markup before the view is used.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DcpXaml : ArrowGridTemplateWithIcon
	{
		public DcpXaml()
		{
			InitializeComponent ();
        }
	}
}
