/*
 * Binds the page to its own new view model and, each time the page appears, runs the model's
 * appearing step before recomputing its points message.
 */
using Japanese.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class THRPage {
        private THRPageViewModel vm;

        public THRPage() {
            InitializeComponent();
            BindingContext = vm = new THRPageViewModel();
        }

        protected override void OnAppearing() {
            base.OnAppearing();
            vm.OnAppearing();
            // Runs after vm.OnAppearing, so the message reflects any state that call changed.
            vm.PtsMessage = vm.GetPtsMessage();
        }

    }
}
