/*
 * A Grid whose constructor only builds its XAML-declared layout through InitializeComponent.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.CardsTab.Xaml {
    public partial class CardPracticeButtons : Grid {
        public CardPracticeButtons () {
            InitializeComponent();
        }
    }
}
