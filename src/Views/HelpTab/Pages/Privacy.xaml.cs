/*
 * Code-behind for a XAML page compiled at build time, deriving from
 * Templates.BackArrowScrollableView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Privacy : Templates.BackArrowScrollableView
    {
        public Privacy()
        {
            // Builds the page's elements from its XAML; named elements are unset until this runs.
            InitializeComponent();
        }
    }   
}
