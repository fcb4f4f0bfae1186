using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    /// <summary>
    /// A framed message: Text1 as the header line, Text2 as the info line under it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageGridTemplate : BaseGridTemplate
    {
        public MessageGridTemplate()
        {
            InitializeComponent();
        }
    }
}
