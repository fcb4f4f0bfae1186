/*
 * Shows the audio-download help content for the running platform only and sets a matching page
 * title. InitializeComponent must run first, because it creates iOSFrame and AndroidFrame from the
 * XAML.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DownloadAudioPage : BackArrowScrollableView
    {
        #region Constructors

        public DownloadAudioPage()
        {
            InitializeComponent();

            // Visibility
            if (Device.RuntimePlatform == "iOS")
            {
                // On a platform other than iOS or Android, neither branch runs and the XAML
                // defaults stay in place.
                iOSFrame.IsVisible = true;
                AndroidFrame.IsVisible = false;
                PageTitle = "iOS Help";
            }
            else if (Device.RuntimePlatform == "Android")
            {
                iOSFrame.IsVisible = false;
                AndroidFrame.IsVisible = true;
                PageTitle = "Android Help";
            }
        }

        #endregion
    }
}
