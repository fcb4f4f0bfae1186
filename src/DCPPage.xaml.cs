/*
 * Builds the page from XAML and binds it to a DCPPageViewModel, which it keeps in a field.
 */
using Japanese.ViewModel;
using Xamarin.Forms.Xaml;

namespace Japanese
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DCPPage
    {
        DCPPageViewModel vm;

        public DCPPage()
        {
            InitializeComponent();
            BindingContext = vm = new DCPPageViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The view model's OnAppearing runs on each appearance, after the base page's
            // handling.
            vm.OnAppearing();
        }
    }
}
