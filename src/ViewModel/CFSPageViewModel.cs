/*
 * Backs a settings page where the user first picks a phrase type and then a language order for it.
 * The constructor builds button lists from the PT and LANG enums and marks the entries matching
 * Settings.Cfs. The phrase command then shows only that phrase's language group, selects a fixed
 * default order in it and refreshes the message, while a tap on an order marks just that order.
 * Each path ends by re-reading CFSMessage from Settings.Cfs.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Japanese.Enums;
using Japanese.Helpers;
using Xamarin.Forms;

namespace Japanese.ViewModel
{
    public class CFSPageViewModel : BaseViewModel
    {
        ParamViewModel[] _pt;
        /// <summary>
        /// _lang backs the CFS property, not a property named Lang.
        /// </summary>
        ParamViewModel[] _lang;
        string _cfsMessage;
        bool _englishVisible;
        bool _kanaVisible;
        bool _kanjiVisible;
        bool _romajiVisible;

        public CFSPageViewModel()
        {
            PTBtnCmd = new Command<string>(PTBtn);
            OnTappedCmd = new Command<string>(OnTapped);
            // Each enum value becomes one entry whose Id is its integer value and whose Name is
            // its Text(). Both arrays must exist before the SetState calls below use them.
            PT = Enum.GetValues(typeof(PT)).Cast<PT>().Select(x => new ParamViewModel{Id = (int)x, Name = x.Text()}).ToArray();
            CFS = Enum.GetValues(typeof(LANG)).Cast<LANG>().Select(x => new ParamViewModel { Id = (int)x, Name = x.Text() }).ToArray();

            // The phrase text from Settings.Cfs chooses which of the four language groups starts
            // visible.
            SetLangVisible(Settings.Cfs.Phrase());
            Utils.SetState(Settings.Cfs.Phrase(), PT, SET.None);
            Utils.SetState(Settings.Cfs.Text(), CFS, SET.None);
            CFSMessage = Settings.Cfs.TextLongDescription();
        }

        void PTBtn(string btnText)
        {
            // Order matters here: the phrase button is marked, its group is shown, a default order
            // is chosen with SET.Cfs, and only then is the message read back from Settings.Cfs.
            Utils.SetState(btnText, PT, SET.None);
            SetLangVisible(btnText);
            SetLangSelected(btnText);
            CFSMessage = Settings.Cfs.TextLongDescription();
        }

        void OnTapped(string btnText)
        {
            Utils.SetState(btnText, CFS, SET.Cfs);
            CFSMessage = Settings.Cfs.TextLongDescription();
        }

        public void SetLangSelected(string lang)
        {
            // Maps a phrase name to a fixed language order; for example, "Kana" marks
            // LANG.KanaRomajiEnglish. Any other string changes nothing.
            switch (lang)
            {
                case "English":
                    Utils.SetState(LANG.EnglishRomajiKanaKanji.Text(), CFS, SET.Cfs);
                    break;
                case "Romaji":
                    Utils.SetState(LANG.RomajiEnglish.Text(), CFS, SET.Cfs);
                    break;
                case "Kana":
                    Utils.SetState(LANG.KanaRomajiEnglish.Text(), CFS, SET.Cfs);
                    break;
                case "Kanji":
                    Utils.SetState(LANG.KanjiKanaEnglish.Text(), CFS, SET.Cfs);
                    break;
            }
        }

        public void SetLangVisible(string lang)
        {
            // Exactly one flag ends true for each of the four names. An unknown name leaves all
            // flags as they were.
            switch (lang)
            {
                case "English":
                    EnglishVisible = true;
                    RomajiVisible = false;
                    KanaVisible = false;
                    KanjiVisible = false;
                    break;
                case "Romaji":
                    EnglishVisible = false;
                    RomajiVisible = true;
                    KanaVisible = false;
                    KanjiVisible = false;
                    break;
                case "Kana":
                    EnglishVisible = false;
                    RomajiVisible = false;
                    KanaVisible = true;
                    KanjiVisible = false;
                    break;
                case "Kanji":
                    EnglishVisible = false;
                    RomajiVisible = false;
                    KanaVisible = false;
                    KanjiVisible = true;
                    break;
            }
        }

        /// <summary>
        /// Has an empty body, so calling it changes nothing.
        /// </summary>
        public void OnAppearing()
        {

        }

        public ICommand PTBtnCmd { get; set; }
        public ICommand OnTappedCmd { get; }
        
        public ParamViewModel[] PT { get { return _pt; } set { SetProperty(ref _pt, value); } }
        public ParamViewModel[] CFS { get { return _lang; } set { SetProperty(ref _lang, value); } }
        public string CFSMessage { get { return _cfsMessage; } set { SetProperty(ref _cfsMessage, value); } }

        public bool EnglishVisible { get { return _englishVisible; } set { SetProperty(ref _englishVisible, value); } }
        public bool KanaVisible { get { return _kanaVisible; } set { SetProperty(ref _kanaVisible, value); } }
        public bool KanjiVisible { get { return _kanjiVisible; } set { SetProperty(ref _kanjiVisible, value); } }
        public bool RomajiVisible { get { return _romajiVisible; } set { SetProperty(ref _romajiVisible, value); } }
    }
}
