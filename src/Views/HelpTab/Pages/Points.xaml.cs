/*
 * Code-behind for a XAML-compiled help page whose content comes entirely from its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Points : Japanese.Templates.BackArrowScrollableView
    {
        public Points()
        {
            // Builds the elements declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
