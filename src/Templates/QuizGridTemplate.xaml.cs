using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    /// <summary>
    /// One quiz result under QuizGridHeaderTemplate, with the same column widths: Column0 to
    /// Column5, then a delete button that runs AsyncBtnCmd with TapCommandParam.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuizGridTemplate : BaseGridTemplate
    {
        public QuizGridTemplate()
        {
            InitializeComponent();
        }
    }
}
