/*
 * A Grid subclass whose content is declared in its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuizGridHeaderTemplate : Grid
    {
        public QuizGridHeaderTemplate()
        {
            // Without this call, the grid's XAML-declared children are never created.
            InitializeComponent();
        }
    }
}
