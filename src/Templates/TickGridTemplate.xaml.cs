using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    /// <summary>
    /// One choice of a list: Text1 and a tick shown while LabelVisible is true. A tap runs
    /// TapCommand with TapCommandParam.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TickGridTemplate : BaseGridTemplate
    {
        public TickGridTemplate()
        {
            InitializeComponent();
        }
    }
}
