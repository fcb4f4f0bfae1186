/*
 * Code-behind for a XAML view built on a shared grid template.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml {
    public partial class CardOrderXaml : Japanese.Templates.BaseGridTemplate {
        public CardOrderXaml () {
            // Loads the paired XAML markup so the view's elements exist.
            this.InitializeComponent ();
        }
    }
}
