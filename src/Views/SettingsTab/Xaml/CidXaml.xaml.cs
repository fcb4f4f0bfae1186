using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
    public partial class CidXaml : ButtonGridLabelWithIconTemplate
    {
        public CidXaml()
        {
            // The XAML's bindings read CidBtnState, CidBtnText and CidBtnCmd from the
            // BindingContext.
            InitializeComponent();
        }
    }
}
