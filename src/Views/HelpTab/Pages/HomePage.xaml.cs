/*
 * Code-behind that only loads this page's layout from XAML compiled at build time.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Pages {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : BackArrowScrollableView {

        public HomePage() {
            // Builds the controls declared in the XAML; without this call the page shows nothing.
            InitializeComponent();
        }

    }

}
