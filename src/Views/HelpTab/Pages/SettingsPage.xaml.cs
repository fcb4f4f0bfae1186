/*
 * Sets up the help tab's settings page by binding it to a plain BaseViewModel and filling the
 * audio card's link and message with text chosen for iOS or Android.
 */
using Japanese.Templates;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : BackArrowScrollableView
    {
        public SettingsPage()
        {
            // Must run first, because it creates the named XAML elements that the platform
            // branches below write to.
            this.InitializeComponent();
            this.BindingContext = new BaseViewModel();

            // Any other platform skips both branches, so the card keeps the text its XAML defines.
            if (Device.RuntimePlatform == "iOS")
            {
                this.CardAudioLink.Text1 = "How to modify iOS Audio Settings";
                this.CardAudioMessage.Text = "Please ensure that you have the language pack downloaded to hear the English and Japanese audios. NOTE: iOS phone audio will not work if the phone is on silent.";
            }
            else if (Device.RuntimePlatform == "Android")
            {
                this.CardAudioLink.Text1 = "How to download Android Audio";
                this.CardAudioMessage.Text = "Please ensure that you have the language pack downloaded to hear the English and Japanese audios.";
            }
        }
    }
}
