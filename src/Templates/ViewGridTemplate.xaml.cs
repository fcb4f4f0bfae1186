using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    /// <summary>
    /// One row under ViewGridHeaderTemplate, with the same column widths: date, then the learn,
    /// practice and quiz figures in Column1 to Column3.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewGridTemplate : BaseGridTemplate
    {
        public ViewGridTemplate()
        {
            InitializeComponent();
        }
    }
}
