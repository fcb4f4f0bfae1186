/*
 * Code-behind for a Grid-based control; its constructor only loads the XAML layout.
 */
using Xamarin.Forms;

namespace Japanese.Views.CardsTab.Xaml
{
    public partial class CardQuizButtons : Grid
    {
        public CardQuizButtons()
        {
            InitializeComponent();
        }
    }
}
