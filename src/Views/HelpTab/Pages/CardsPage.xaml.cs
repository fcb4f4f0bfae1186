using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Japanese.Templates;

namespace Japanese.Views.HelpTab.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardsPage : BackArrowScrollableView
    {
        public CardsPage ()
        {
            InitializeComponent ();
        }
    }
}
