using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
    public partial class CifXaml : ButtonGridLabelWithIconTemplate
    {
        public CifXaml()
        {
            // The XAML's bindings read CifBtnState, CifBtnText and CifBtnCmd from the
            // BindingContext.
            InitializeComponent();
        }
    }
}
