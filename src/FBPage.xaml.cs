/*
 * A page that binds to its own view model, records an analytics event whenever it appears or
 * disappears, and hands each appearance on to the view model.
 */
using Japanese.ViewModel;
using Xamarin.Forms;

using Japanese.Templates;
using Xamarin.Essentials;
using Microsoft.AppCenter.Analytics;

namespace Japanese
{
    public partial class FBPage : BackArrowScrollableView
    {
        public FBPageViewModel vm;
        public FBPage()
        {
            InitializeComponent();
            // The same instance is both the binding source and the one OnAppearing later calls, so
            // both see the same state.
            BindingContext = vm = new FBPageViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            Microsoft.AppCenter.Analytics.Analytics.TrackEvent("On Appearing - Feedback page");
            // This runs after the base handler and the analytics event.
            vm.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent("On Disappearing - Feedback page");
        }
    }
}
