/*
 * Code-behind for a deck page that binds a view model built with the page itself, logs an
 * analytics event on each appearing or disappearing, then awaits the matching view-model handler.
 */
using Japanese.Templates;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese
{
    public partial class DeckTabPage : HeadingView
    {
        public DeckTabViewModel vm;

        public DeckTabPage()
        {
            InitializeComponent();
            vm = new DeckTabViewModel(this);
            BindingContext = vm;
        }
    
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Analytics.TrackEvent("On Appearing - Deck page");
            // As an async void override, this returns to its caller at the first await, so the
            // view model's loading finishes after the page has appeared.
            await vm.OnAppearing();
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            Analytics.TrackEvent("On Disappearing - Deck page");
            await vm.OnDisappearingAsync();
        }
    }
}
