using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
    public partial class DifXaml : ButtonGridLabelWithIconTemplate
    {
        public DifXaml()
        {
            // The XAML's bindings read DifBtnState, DifBtnText and DifBtnCmd from the
            // BindingContext.
            InitializeComponent();
        }
    }
}
