/*
 * A Grid whose layout is defined in compiled XAML, loaded on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewGridHeaderTemplate : Grid
    {
        public ViewGridHeaderTemplate()
        {
            // Builds the XAML-declared children; without this call the Grid stays empty.
            InitializeComponent();
        }
    }
}
