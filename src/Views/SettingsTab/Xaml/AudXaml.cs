/*
 * Code-behind pairing compiled XAML markup with the ArrowGridTemplateWithIcon base class.
 */
using System.Runtime.CompilerServices;
using FFImageLoading.Svg.Forms;
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.SettingsTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AudXaml : ArrowGridTemplateWithIcon
    {
        public AudXaml()
        {
            // Must run in the constructor, before any element named in the markup is used.
            InitializeComponent();
        }
    }
}
