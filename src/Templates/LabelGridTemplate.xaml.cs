using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    /// <summary>
    /// A caption (Text1) and its value (Text2). Pages set TapCommand through a Style; a tap runs
    /// it with TapCommandParam.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelGridTemplate : BaseGridTemplate
    {
        public LabelGridTemplate()
        {
            InitializeComponent();
        }
    }
}
