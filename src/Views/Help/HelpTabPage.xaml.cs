/*
 * Help tab page that binds to its own view model, logs appearing and disappearing to App Center
 * Analytics, and forwards each appearing to the view model.
 */
using Japanese.Templates;
using Xamarin.Essentials;
using Microsoft.AppCenter.Analytics;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.Help
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpTabPage : HeadingScrollableView
	{
        public HelpTabViewModel vm;

		public HelpTabPage()
		{
			InitializeComponent ();

            // The instance is also kept in vm, so OnAppearing can call it without casting
            // BindingContext.
            BindingContext = vm = new HelpTabViewModel();
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();

            Analytics.TrackEvent("On Appearing - Help page");

            // Runs on every appearance, after the analytics event.
            vm.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            Analytics.TrackEvent("On Disappearing - Help page");
        }
    }
}
