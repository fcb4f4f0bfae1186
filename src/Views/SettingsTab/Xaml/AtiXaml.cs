/*
 * Code-behind for a XAML view, compiled at build time, built on ArrowGridTemplateWithIcon.
 */
using System.Runtime.CompilerServices;
using FFImageLoading.Svg.Forms;
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.SettingsTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AtiXaml : ArrowGridTemplateWithIcon
    {
        public AtiXaml()
        {
            // Builds the markup's elements; the method is defined in the generated partial half.
            InitializeComponent();
        }
    }
}
