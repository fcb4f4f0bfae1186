/*
 * Drives the home tab: a mode button list built from the MO enum, the version label, and what
 * happens when a mode is picked. ModeBtnCmd and OnAppearing both go through SetMode, which updates
 * the Mode buttons through Utils.SetState and then reads Settings.Mode to choose a description and
 * any resets. Those resets write to shared state in App (cardsViewed, cardSetWithWordCount, DB)
 * and in Deck, so other screens see them. ReviewBtnCmd forwards one known route to
 * App.ReviewAppAsync.
 */
using Japanese.Enums;
using Japanese.Helpers;
using MvvmHelpers;
using MvvmHelpers.Commands;
using MvvmHelpers.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Japanese.ViewModel
{
    public class HomeTabViewModel : BaseViewModel
    {
        //Private variables. Naming convention matches property but with lowercase letter
        private ParamViewModel[]? _mode;
        private string? _versionLabel;
        private string? _modeMessage2;
        private bool _pageVisible;
        private bool _mondayActive;
        private bool _tuesdayActive;
        private bool _wednesdayActive;
        private bool _thursdayActive;
        private bool _fridayActive;
        private bool _saturdayActive;
        private bool _sundayActive;

        //Public properties
        public ParamViewModel[] Mode
        {
            get => _mode;
            set => SetProperty(ref _mode, value);
        }
        public ICommand ModeBtnCmd { get; set; }
        public IAsyncCommand<string> ReviewBtnCmd { get; set; }

        public string VersionLabel
        {
            get => _versionLabel;
            set => SetProperty(ref _versionLabel, value);
        }
        public string ModeMessage2
        {
            get => _modeMessage2;
            set => SetProperty(ref _modeMessage2, value);
        }
        public bool PageVisible
        {
            get => _pageVisible;
            set => SetProperty(ref _pageVisible, value);
        }
        public bool MondayActive
        {
            get => _mondayActive;
            set => SetProperty(ref _mondayActive, value);
        }
        public bool TuesdayActive
        {
            get => _tuesdayActive;
            set => SetProperty(ref _tuesdayActive, value);
        }
        public bool WednesdayActive
        {
            get => _wednesdayActive;
            set => SetProperty(ref _wednesdayActive, value);
        }
        public bool ThursdayActive
        {
            get => _thursdayActive;
            set => SetProperty(ref _thursdayActive, value);
        }
        public bool FridayActive
        {
            get => _fridayActive;
            set => SetProperty(ref _fridayActive, value);
        }
        public bool SaturdayActive
        {
            get => _saturdayActive;
            set => SetProperty(ref _saturdayActive, value);
        }
        public bool SundayActive
        {
            get => _sundayActive;
            set => SetProperty(ref _sundayActive, value);
        }

        public HomeTabViewModel()
        {
            ModeBtnCmd = new Xamarin.Forms.Command<string>(ModeBtn);
            ReviewBtnCmd = new AsyncCommand<string>(Review);
            PageVisible = false;
            // VersionTracking comes from Xamarin.Essentials and supplies the installed app version
            // text.
            VersionLabel = "Version: " + VersionTracking.CurrentVersion + " by QX";
            Mode = Enum.GetValues(typeof(MO))
                .Cast<MO>()
                .Select(x => new ParamViewModel
                {
                    Id = (int)x,
                    Name = x.Text()
                })
                .ToArray();
        }

        void ModeBtn(string btnText)
        {
            SetMode(btnText);
        }

        public async void SetMode(string btn) 
        {
            App.cardsViewed = false;//You can watch all the cards in Learn mode again
            Utils.SetState(btn, Mode, SET.Mode);
            // The tuple gives the description, whether to reset the level, and whether to clear
            // the adaptive set. Learn, Practice and Quiz reset the level only when Settings.Cc is
            // CC.H, and Quiz also always clears SET.Adp. Any other mode, Anki included, yields an
            // empty message and no resets.
            var (modeMessage2, levelReset, adaptiveReset) = Settings.Mode switch
            {
                MO.Learn => ("Use this mode when you are first learning the phrases and their meanings.",
                             Settings.Cc == CC.H, false),
                MO.Practice => ("Use this mode to help you memorize the phrases and their meanings.",
                             Settings.Cc == CC.H, false),
                MO.Quiz => ("Use this mode to run a self marked test.", Settings.Cc == CC.H, true),
                _ => ("", false, false),
            };
            ModeMessage2 = modeMessage2;
            // The level reset puts Cc back to JLPT5. It then clears the dependent state in this
            // order: the cached word count, the App.DB selection, and the deck.
            if (levelReset) {
                Settings.Cc = CC.JLPT5;
                App.cardSetWithWordCount = null;//Clear the word count, so it is refreshed to visit other levels in Learn mode
                App.DB.RemoveSelected();
                Deck.ResetDeck();
            }
            if(adaptiveReset) {
                App.DB.UpdSet(SET.Adp, false);
            }

            // Picking Anki shows an alert and then re-enters SetMode with the Practice text. The
            // Practice description and any resets are applied in that second call.
            if (btn == MO.Anki.Text())
            {
                await Shell.Current.DisplayAlert("Anki Mode", "We're working on adding new Anki (Japanese word for memorization) spaced repetition features to the app.\n\n" + 
                    "In the mean time you can use the Practice mode which offers a points " + 
                    "system to prioritize cards that may be unfamiliar to you and to help you learn the words", "Ok");
                SetMode(MO.Practice.Text());
            }
        }

        /// <summary>
        /// Only the route "HomeTab/Review" calls ReviewAppAsync(0); any other path finishes without
        /// doing anything. The ! cast relies on App.Current being this app's App type.
        /// </summary>
        async Task Review(string path)
        {
            switch (path)
            {
                case "HomeTab/Review":
                    await ((App.Current as App)!).ReviewAppAsync(0);
                    break;
                default:
                    break;
            }
            return;
        }

        /// <summary>
        /// Each appearance marks the saved mode with SET.None and then runs the full SetMode path
        /// again. As a result, cardsViewed is cleared, and any level or adaptive reset for that
        /// mode is reapplied every time the tab is shown.
        /// </summary>
        public void OnAppearing()
        {
            Utils.SetState(Settings.Mode.Text(), Mode, SET.None);
            SetMode(Settings.Mode.Text());
            App.SetResourceIconsForActiveDays();
        }
    }
}
