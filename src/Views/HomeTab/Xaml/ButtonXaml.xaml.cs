/*
 * Code-behind for a view whose layout comes from paired compiled XAML, based on EmptyGridTemplate.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Japanese.Templates;

namespace Japanese.Views.HomeTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonXaml : EmptyGridTemplate
    {

        public ButtonXaml()
        {
            // Creates the controls declared in the XAML; without this call the view shows none of
            // them.
            InitializeComponent();
        }
    }
}
