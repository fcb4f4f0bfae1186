/*
 * Page that builds its view model once in the constructor, binds it, and passes each appearance to
 * it after the base page's handling.
 */
using Japanese.Templates;
using Japanese.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BUTPage : BackArrowScrollableView
    {
        BUTPageViewModel vm;
        public BUTPage()
        {
            InitializeComponent();
            // The view model is kept in vm so OnAppearing can call it without casting
            // BindingContext.
            BindingContext = vm = new BUTPageViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            vm.OnAppearing();
        }
    }
}
