/*
 * Loads a XAML-defined grid view and, on Android only, gives its five named columns equal star
 * widths.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HomeTab.Pages.QH.Xaml
{
    public partial class QHButtonXaml : EmptyGridTemplate
    {
        public QHButtonXaml()
        {
            InitializeComponent();
            // This runs after InitializeComponent so these widths replace the XAML ones; other
            // platforms keep the markup widths.
            if (Device.RuntimePlatform == "Android")
            {
                GColumn1.Width = new GridLength(1, GridUnitType.Star);
                GColumn2.Width = new GridLength(1, GridUnitType.Star);
                GColumn3.Width = new GridLength(1, GridUnitType.Star);
                GColumn4.Width = new GridLength(1, GridUnitType.Star);
                GColumn5.Width = new GridLength(1, GridUnitType.Star);
            }
        }
    }
}
