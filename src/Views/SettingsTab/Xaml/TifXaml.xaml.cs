using Japanese.Templates;

namespace Japanese.Views.SettingsTab.Xaml
{
    public partial class TifXaml : ButtonGridLabelWithIconTemplate
    {
        public TifXaml()
        {
            // The XAML's bindings read TifBtnState, TifBtnText and TifBtnCmd from the
            // BindingContext.
            InitializeComponent();
        }
    }
}
