using Japanese.ViewModels;



using Japanese.Views.JLPT.SVGS.N5.C;

using Japanese.Models;


using Xamarin.Forms;

using Xamarin.Forms.PlatformConfiguration;

using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

using static Japanese.Models.AdMobIDs;

using Japanese.Views.HomeTab.Pages.BASE.WORD.Single.Xaml;

using Japanese.Templates;
using Japanese.Views.SubjectsTab.Pages.WORD;

namespace Japanese.Views.SettingsTab.Xaml
{
    public partial class ButtonCountXaml : StackLayout
    {
        #region Initialization
        /// <summary>
        /// Sets no BindingContext; the inherited one must supply BtnsBtnCmd and at least five Btns
        /// entries.
        /// </summary>
        public ButtonCountXaml()
        {
            InitializeComponent();
        }
        #endregion
    }
}
