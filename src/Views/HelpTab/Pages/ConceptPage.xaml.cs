/*
 * Code-behind for a XAML-defined page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Pages
{
    public partial class ConceptPage
    {
        public ConceptPage()
        {
            // Loads the XAML markup and creates its declared controls.
            InitializeComponent();
        }
    }
}
