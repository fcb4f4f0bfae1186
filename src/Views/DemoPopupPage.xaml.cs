/*
 * A regular content page whose button opens a new DemoPopup over the current screen.
 */
using System;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DemoPopupPage : ContentPage
    {
        public DemoPopupPage()
        {
            InitializeComponent();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // The push is not awaited, so the handler returns before the popup finishes appearing.
            PopupNavigation.Instance.PushAsync(new DemoPopup());
        }
    }
}
