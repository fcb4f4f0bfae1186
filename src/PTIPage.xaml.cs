/*
 * Builds the page from XAML and sets a PTIPageViewModel as its binding context, keeping it in a
 * field.
 */
using Japanese.ViewModel;
using Xamarin.Forms.Xaml;

namespace Japanese
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PTIPage
    {
        PTIPageViewModel vm;

        public PTIPage()
        {
            InitializeComponent();
            BindingContext = vm = new PTIPageViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Passes each appearance on to the view model, after the base page's handling.
            vm.OnAppearing();
        }
    }
}
