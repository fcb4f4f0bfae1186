/*
 * Settings page code-behind that builds its view model with a reference to the page and binds to
 * it, sends App Center analytics events when the page appears or disappears, and passes each
 * appearance on to the view model.
 */
using Japanese.Templates;
using Xamarin.Essentials;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;

namespace Japanese
{
    public partial class SettingsTabPage : HeadingScrollableView
    {
        SettingsTabViewModel vm;
        public SettingsTabPage()
        {
            InitializeComponent();
            // Stored in a field as well as the binding context so OnAppearing can call the view
            // model directly.
            BindingContext = vm = new SettingsTabViewModel(this);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            Analytics.TrackEvent("On Appearing - Settings page");
            // Runs only after the base handler and the analytics event.
            vm.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Analytics.TrackEvent("On Disappearing - Settings page");
        }
    }
}
