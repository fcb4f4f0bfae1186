/*
 * Builds the page from XAML, binds it to a view model it keeps, and passes each appearance of the
 * page on to that view model.
 */
using Japanese.Templates;
using Japanese.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VHPage : BackArrowScrollableView
    {
        private VHPageViewModel vm;

		public VHPage()
        {
			InitializeComponent();
			// Also kept in vm, so OnAppearing can reach it without casting BindingContext.
			BindingContext = vm = new VHPageViewModel();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            vm.OnAppearing();
        }
    }
}
