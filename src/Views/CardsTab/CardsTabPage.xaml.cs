/*
 * Code-behind for a cards tab page that creates one view model as its binding context, logs an App
 * Center analytics event whenever it appears or disappears, and on appearing also forwards the
 * event to the view model.
 */
using Japanese.Views.CardsTab.ViewModel;
using Japanese.Templates;

namespace Japanese.Views.CardsTab
{
    public partial class CardsTabPage : HeadingScrollableView
    {
        public CardsTabViewModel vm;

        public CardsTabPage()
        {
            InitializeComponent();

            // The field and the binding context hold the same instance, so calls made through vm
            // act on the bound data.
            BindingContext = vm = new CardsTabViewModel();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent("On Appearing - Deck page");

            // Runs on every appearance, after the base handler and the analytics event.
            vm.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent("On Disappearing - Deck page");
        }
    }
}
