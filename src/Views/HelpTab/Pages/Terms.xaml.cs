/*
 * Code-behind for a page built from compiled XAML on BackArrowScrollableView, adding no logic.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Terms : BackArrowScrollableView
    {
        public Terms()
        {
            // Builds the page's elements from its XAML markup.
            InitializeComponent();
        }
    }
}
