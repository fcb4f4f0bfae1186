/*
 * A popup page whose button closes whatever popup is currently on top of the plugin's shared popup
 * stack.
 */
using System;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Animations.Base;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DemoPopup : PopupPage
    {
        public DemoPopup()
        {
            InitializeComponent();
        }

        private async void Button_Clicked(object sender, EventArgs e)
        {
            // Pops the topmost popup, which is this one whenever it was the last popup pushed.
            await PopupNavigation.Instance.PopAsync();
        }
    }
}
