/*
 * Code-behind for a XAML-defined view that derives from EmptyGridTemplate.
 */
using Xamarin.Forms;

namespace Japanese.Views.HomeTab.Pages.FB.Xaml
{
    public partial class ButtonXaml : Templates.EmptyGridTemplate
    {
        public ButtonXaml()
        {
            // Builds the child elements declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
