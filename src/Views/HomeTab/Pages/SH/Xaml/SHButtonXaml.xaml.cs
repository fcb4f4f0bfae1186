using Japanese.Templates;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HomeTab.Pages.SH.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SHButtonXaml : EmptyGridTemplate
    {
        public SHButtonXaml()
        {
            // BindingContext needs three SH entries (Week, Month, Year); SHBtnCmd receives the
            // tapped entry's Name.
            InitializeComponent();
        }
    }
}
