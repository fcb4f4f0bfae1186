/*
 * Code-behind for a grid template built on BaseGridTemplate, with its layout defined in compiled
 * XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BadgePlusGridTemplate : BaseGridTemplate
    {
        public BadgePlusGridTemplate()
        {
            // Builds the visual tree from the XAML, which the attribute above compiles at build
            // time.
            InitializeComponent();
        }

        private void Grid_Tapped(object sender, System.EventArgs e)
        {
        }
    }
}
