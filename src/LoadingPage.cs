/*
 * Defines a Xamarin.Forms page whose content is built from its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace Japanese
{
    public partial class LoadingPage : ContentPage
    {
        public LoadingPage()
        {
            // Loads the XAML-defined controls; members are unset before this runs.
            InitializeComponent();
        }
    }
}
