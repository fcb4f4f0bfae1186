/*
 * Xamarin.Forms page that builds its XAML layout, binds a new view model, and tells that view
 * model each time the page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class THCPage : Templates.BackArrowScrollableView
    {

        private ViewModel.THCPageViewModel vm;


        public THCPage()
        {
            InitializeComponent();

            // Keeping the same instance in the field lets OnAppearing call the view model without
            // casting BindingContext.
            this.BindingContext = this.vm = new ViewModel.THCPageViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            this.vm.OnAppearing();
        }
    }
}
