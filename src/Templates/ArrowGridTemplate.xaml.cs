using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    /// <summary>
    /// ArrowGridTemplateWithIcon without the icon: Text1, Text2 and an arrow. A tap runs
    /// OpenPageAsyncCmd with TapCommandParam.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArrowGridTemplate : BaseGridTemplate
    {
        public ArrowGridTemplate()
        {
            InitializeComponent();
        }
    }
}
