/*
 * Builds the page from XAML and binds it to its own ATIPageViewModel, kept for later calls.
 */
using Japanese.ViewModel;
using Xamarin.Forms.Xaml;

namespace Japanese
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ATIPage
    {
        ATIPageViewModel vm;

        public ATIPage()
        {
            InitializeComponent();
            BindingContext = vm = new ATIPageViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Passes each appearance on to the view model after the base page's handling.
            vm.OnAppearing();
        }
    }
}
