/*
 * Shows build and database details: the constructor creates one view model as binding context and
 * turns on BuildVisible, and every appearance refreshes it with the current build, version and
 * database values.
 */
using Japanese.Views.HelpTab.Pages.Details.ViewModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Pages.Details
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage 
    {
        DetailsViewModel vm;

        public DetailsPage ()
		{
            InitializeComponent ();

            // The model is kept in vm so OnAppearing can update the same instance the bindings
            // read.
            BindingContext = vm = new DetailsViewModel();

            vm.BuildVisible = true;
        }

        protected override async void OnAppearing ()
        {
            base.OnAppearing ();

            vm.OnAppearing ();
            {
                // These are read again on each appearance, after the view model's own OnAppearing
                // has run.
                vm.CurrentBuild = VersionTracking.CurrentBuild;
                vm.CurrentVersion = VersionTracking.CurrentVersion;
                vm.DbDateNow = Settings.DbDateNow;
                vm.DbSecsNow = Settings.DbSecsNow;
            }
        }
    }
}
