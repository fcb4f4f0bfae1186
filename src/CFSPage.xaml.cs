/*
 * Builds the page from XAML and sets a new CFSPageViewModel as its binding context and field.
 */
using Japanese.ViewModel;
using Xamarin.Forms.Xaml;

namespace Japanese
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CFSPage
    {
        CFSPageViewModel vm;

        public CFSPage()
        {
            InitializeComponent();
            BindingContext = vm = new CFSPageViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Passes every appearance on to the view model, after the base page's handling.
            vm.OnAppearing();
        }
    }
}
