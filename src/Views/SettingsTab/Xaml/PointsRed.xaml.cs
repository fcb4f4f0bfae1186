/*
 * Code-behind for a grid view whose layout is defined in paired XAML.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.SettingsTab.Xaml
{
    public partial class PointsRedXaml : BaseGridTemplate
    {
        public PointsRedXaml()
        {
            // Builds the XAML-declared children; named elements stay null until this call.
            InitializeComponent();
        }
    }
}
