/*
 * Builds the page's XAML layout, binds it to a view model it creates itself, and passes each
 * appearance of the page on to that view model.
 */
using Japanese.Templates;
using Japanese.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SHPage : BackArrowScrollableView
    {
        SHPageViewModel vm;
        public SHPage()
        {
            InitializeComponent();
            // The same instance is kept in vm so OnAppearing reaches the object that bindings read
            // from.
            BindingContext = vm = new SHPageViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            vm.OnAppearing();
        }
    }
}
