/*
 * Code-behind for the home tab page: the constructor makes a HomeTabViewModel the binding context,
 * and the appear and disappear overrides log App Center events, with appearance also passed on to
 * the view model.
 */
using Microsoft.AppCenter.Analytics;
using Japanese.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Japanese.Views;
using Japanese.Templates;

namespace Japanese
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeTabPage : HeadingScrollableView
    {
        /// <summary>
        /// The constructor stores this same instance as BindingContext.
        /// </summary>
        public HomeTabViewModel vm;
        public HomeTabPage()
        {
            InitializeComponent();

            //Layout binding Context
            BindingContext = vm = new HomeTabViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            //Send event to Microsoft Analytics
            Analytics.TrackEvent($"On Appearing - Home page");

            // Runs after the analytics event is tracked.
            vm.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            //Send event to Microsoft Analytics
            Analytics.TrackEvent($"On Disappearing - Home page");
        }
    }
}
