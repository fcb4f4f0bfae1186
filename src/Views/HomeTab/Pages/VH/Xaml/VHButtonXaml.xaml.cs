using Japanese.Templates;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HomeTab.Pages.VH.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VHButtonXaml : EmptyGridTemplate
    {
        public VHButtonXaml()
        {
            // BindingContext needs three VH entries (Week, Month, Year); VHBtnCmd receives the
            // tapped entry's Name.
            InitializeComponent();
        }
    }
}
