/*
 * A Grid whose layout is defined in XAML and built by InitializeComponent in the constructor.
 */
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.CardsTab.Xaml {
    public partial class CardLearnButtons : Grid {
        public CardLearnButtons () {
            InitializeComponent();
        }
    }
}
