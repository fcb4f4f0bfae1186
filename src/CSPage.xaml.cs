/*
 * Page code-behind that creates its view model once and notifies it each time the page appears.
 */
using Japanese.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CSPage
    {

        CSPageViewModel vm;
        public CSPage()
        {
            InitializeComponent();


            // One instance serves as field and binding context, so OnAppearing reaches the bound
            // model.
            this.BindingContext = vm = new CSPageViewModel();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            this.vm.OnAppearing();
        }
    }
}
