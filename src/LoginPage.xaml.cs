/*
 * Shows a five-slide carousel, positions 0 to 4, bound to a login view model. The user steps
 * through it with Previous and Next taps while a ten-second timer also advances it. Next and the
 * timer set the start-learning flag when moving from slide 3 to slide 4.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Japanese
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        LoginViewModel ViewModel;
        public LoginPage()
        {
            ViewModel = new LoginViewModel();

            InitializeComponent();

            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

            // BindingContext and the field refer to the same view model, so flag changes made in
            // the handlers below reach the bound button.
            BindingContext = ViewModel = new LoginViewModel();

           PreviousBtn.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => {
                    carouselView.Position -= 1; 
                    if(carouselView.Position == 4)
                    {
                        this.ViewModel.StartLearningButtonIsVisible = true;
                    }
                    else
                    {
                        this.ViewModel.StartLearningButtonIsVisible = false;
                    }
                })
            });

            NextBtn.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => {
                    // The check runs before the increment, so a tap at position 3 shows the button
                    // as the carousel moves to 4, the last slide.
                    if (carouselView.Position == 3)
                    {
                        this.ViewModel.StartLearningButtonIsVisible = true;
                    }
                    else
                    {
                        this.ViewModel.StartLearningButtonIsVisible = false;
                    }
                    carouselView.Position += 1; 
                })
            });

            // Returning true keeps the timer firing every ten seconds while the page is the app's
            // main page; once Skip or Start Learning replaces it, it has no parent and the timer ends.
            Device.StartTimer(TimeSpan.FromSeconds(10), delegate{
                if (Parent == null)
                    return false;

                // On the last slide the timer keeps running but stops advancing, leaving the user
                // there.
                if (carouselView.Position == 4){
                    return true;
                }

                if (carouselView.Position == 3)
                {
                    this.ViewModel.StartLearningButtonIsVisible = true;
                }


                // Each tick moves one slide forward; for example, position 2 becomes 3.
                carouselView.Position = ((carouselView.Position + 1) % 5); 
                    return true;
                });
        }
    }
}
