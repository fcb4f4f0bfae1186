using Japanese.Enums;
using MvvmHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Japanese.Views.CardsTab.Cards
{
    /// <summary>
    /// The cards of one card set, shown a page at a time; each card's Hide and F1 - F5 buttons
    /// toggle that flag on the phrase and write it through App.DB.UpdatePhrase.
    /// </summary>
    public class CardListViewModel : BaseViewModel
    {
        #region Fields

        // Set by CardListPage from its query values before SetIntroFooter and OnAppearing.
        public int cardSetId;
        public string cardSetName;

        const int PageSize = 20;
        List<Phrase> _phrases = new List<Phrase>();
        bool _messageGridVisible;

        #endregion
        #region Properties

        public ObservableRangeCollection<Phrase> PhraseToDisplay { get; } = new ObservableRangeCollection<Phrase>();

        public bool MessageGridVisible
        {
            get => _messageGridVisible;
            set => SetProperty(ref _messageGridVisible, value);
        }

        #endregion
        #region Commands

        public ICommand LoadMorePhrasesCommand { get; }
        public ICommand HBtnCmd { get; }
        public ICommand F1BtnCmd { get; }
        public ICommand F2BtnCmd { get; }
        public ICommand F3BtnCmd { get; }
        public ICommand F4BtnCmd { get; }
        public ICommand F5BtnCmd { get; }

        #endregion

        public CardListViewModel()
        {
            LoadMorePhrasesCommand = new Command(() => PhraseToDisplay.AddRange(_phrases.Skip(PhraseToDisplay.Count).Take(PageSize)));
            HBtnCmd = new Command<Phrase>(p => Toggle(p, PHRASE.H, p.Hidden = !p.Hidden));
            F1BtnCmd = new Command<Phrase>(p => Toggle(p, PHRASE.F1, p.F1 = !p.F1));
            F2BtnCmd = new Command<Phrase>(p => Toggle(p, PHRASE.F2, p.F2 = !p.F2));
            F3BtnCmd = new Command<Phrase>(p => Toggle(p, PHRASE.F3, p.F3 = !p.F3));
            F4BtnCmd = new Command<Phrase>(p => Toggle(p, PHRASE.F4, p.F4 = !p.F4));
            F5BtnCmd = new Command<Phrase>(p => Toggle(p, PHRASE.F5, p.F5 = !p.F5));
        }

        public void SetIntroFooter()
        {
            IntroFooter = $"The cards in {cardSetName}. Tap F1 - F5 to add a card to or remove it from one of your user groups, or Hide to mark it as hidden.";
        }

        /// <summary>
        /// Runs off the main thread (CardListPage starts it with Task.Run); the list is filled on
        /// the main thread.
        /// </summary>
        public async Task OnAppearing()
        {
            try
            {
                var phrases = App.DB.GetPhrasesForCardSet(cardSetId);
                Device.BeginInvokeOnMainThread(() =>
                {
                    _phrases = phrases;
                    MessageGridVisible = phrases.Count > 0;
                    PhraseToDisplay.ReplaceRange(phrases.Take(PageSize));
                });
            }
            catch (Exception ex)
            {
                Helper.RegisterCrash(ex, new Dictionary<string, string>
                {
                    { "CardListViewModel_OnAppearing", "Exception" },
                    { "Exception", ex.ToString() }
                });
            }
        }

        // The flag is already flipped on the phrase; the row is replaced so its buttons redraw, and
        // the cached counts and deck are dropped so the Cards, Deck and Dictionary screens count it anew.
        void Toggle(Phrase phrase, PHRASE column, bool value)
        {
            App.DB.UpdatePhrase(column, value, phrase.PhraseId);
            App.cardSetWithWordCount = null;
            App.phraseCounts = null;
            Helpers.Deck.ResetDeck();
            var i = PhraseToDisplay.IndexOf(phrase);
            if (i >= 0) PhraseToDisplay[i] = phrase;
        }
    }
}
