/*
 * Builds the page from XAML and binds it to an AUDPageViewModel, which the field keeps.
 */
using Japanese.ViewModel;
using Xamarin.Forms.Xaml;

namespace Japanese
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AUDPage
    {
        AUDPageViewModel vm;

        public AUDPage()
        {
            InitializeComponent();
            BindingContext = vm = new AUDPageViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Each time the page appears, the view model's OnAppearing runs after the base page's.
            vm.OnAppearing();
        }
    }
}
