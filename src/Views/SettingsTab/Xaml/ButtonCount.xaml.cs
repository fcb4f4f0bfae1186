





/*
 * Code-behind for a StackLayout whose child views are declared in the matching XAML file and built
 * when constructed.
 */
using Xamarin.Forms;

using Xamarin.Forms.PlatformConfiguration;

using Xamarin.Forms.PlatformConfiguration.iOSSpecific;



using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
    public partial class ButtonCountXaml : StackLayout
    {
        #region Initialization
        public ButtonCountXaml()
        {
            // Named XAML elements stay null until this call, so code using them must come after
            // it.
            InitializeComponent();
        }
        #endregion
    }
}
