/*
 * A back-arrow scrollable page whose content is built from XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResourcesPage : Templates.BackArrowScrollableView
    {
        public ResourcesPage()
        {
            InitializeComponent();
        }
    }
}
