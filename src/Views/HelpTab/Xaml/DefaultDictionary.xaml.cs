/*
 * Loads a compiled XAML grid and sets fixed help text on its DG1 element.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Xaml {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class DefaultDictionary : Grid {
        public DefaultDictionary() {
            InitializeComponent();
            // Must follow InitializeComponent, which creates DG1 from the XAML.
            DG1.Text = "Use this screen to select the source of the cards displayed to you.";
        }
    }
}
