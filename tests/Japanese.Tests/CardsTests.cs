using System;
using System.Collections.Generic;
using System.Linq;
using Japanese.Enums;
using Japanese.Templates;
using Japanese.Views.CardsTab;
using Japanese.Views.CardsTab.Cards;
using Japanese.Views.CardsTab.Category;
using Japanese.Views.CardsTab.ViewModel;
using Platform;
using Xamarin.Forms;
using Xunit;

namespace Japanese.Tests
{
    /// <summary>The Cards tab: choosing the source, level and card sets of the deck, and the card lists.</summary>
    public class CardsTests : IDisposable
    {
        /// <summary>
        /// Read by TapAndLoad and the tests to tell when a reload has ended, so OpenCardsTab must
        /// run before any of them.
        /// </summary>
        CardsTabViewModel _vm;

        static void ClearTags()
        {
            // The tests treat UpdatePhrase(column, value) as setting that column on every phrase:
            // in the level test, H at 1 hides every card.
            foreach (var column in new[] { PHRASE.H, PHRASE.F1, PHRASE.F2, PHRASE.F3, PHRASE.F4, PHRASE.F5 })
                App.DB.UpdatePhrase(column, 0);
        }

        // Leaves no card hidden or tagged, as on a new install.
        public void Dispose() => ClearTags();

        // A new start with no card chosen, hidden or tagged, then the Cards tab showing cc's card sets.
        void OpenCardsTab(CC cc)
        {
            // Cc, the selection and the two static App fields are reset before TapTab so that the
            // view model, which loads when the tab is shown, sees a fresh state.
            Phone.Start();
            Settings.Cc = cc;
            App.DB.RemoveSelected();
            ClearTags();
            // These are static, so without this they would carry over from the previous test's
            // app.
            App.selectedPhrases = null;
            App.cardSetWithWordCount = null;
            Phone.TapTab("Cards");
            _vm = ((CardsTabPage)Phone.CurrentPage).vm;
            // the view model loads once when made and once more as the page appears
            Phone.WaitFor(() => !_vm.IsBusy);
            // The condition never holds, so WaitFor spends its whole second argument, which leaves
            // the second load time to run before rows are read.
            Phone.WaitFor(() => false, 100);
        }

        // Taps a button of the Cards tab and waits for the list it reloads.
        void TapAndLoad(string text, bool? answer = null)
        {
            // OnAlert takes a queued answer at once; without one, a two-button alert stays open
            // and the reload it guards never starts.
            if (answer != null)
                Phone.QueueAnswer(answer.Value);
            Phone.Tap(Button(text));
            Assert.True(Phone.WaitFor(() => !_vm.IsBusy));
        }

        /// <summary>
        /// IsShown skips buttons under an invisible layout, so only the one on screen matches; Find
        /// throws if none does.
        /// </summary>
        static GButton Button(string text) => Phone.Find<GButton>(match: b => b.Text == text && Phone.IsShown(b));

        static List<BadgePlusGridTemplate> Rows() => Phone.FindAll<BadgePlusGridTemplate>(match: Phone.IsShown);

        /// <summary>
        /// Message holds the row's word count; int.Parse throws if it is not a number.
        /// </summary>
        static int Words(BaseGridTemplate row) => int.Parse(row.Message);

        /// <summary>
        /// The row's first GButton is its badge; each tap flips the row's State, from "D" to "E"
        /// and back.
        /// </summary>
        static void TapBadge(BadgePlusGridTemplate row) => Phone.Tap(Phone.Find<GButton>(row));

        /// <summary>
        /// For "Current Deck: 0 cards" this gives "0 cards".
        /// </summary>
        static string DeckLine() => Phone.Texts().First(t => t.Contains("Current Deck:")).Split("Current Deck: ")[1];

        // Taps a row's ">" and returns the cards the card list shows.
        static List<CardGridTemplate> OpenCardList(BadgePlusGridTemplate row)
        {
            // The ">" is the first Grid in the row with a gesture recognizer; Phone.Tap fires
            // nothing if a layout around it is disabled.
            Phone.Tap(Phone.Find<Grid>(row, g => g.GestureRecognizers.Count > 0));
            // Waits for the page and a non-empty list together, so a set with no cards would fail
            // here.
            Assert.True(Phone.WaitFor(() => Phone.CurrentPage is CardListPage && Cards().Count > 0));
            return Cards();
        }

        /// <summary>
        /// Phone.Items drops the views it made before and builds new ones, so each call reflects
        /// the current tags and earlier views go stale.
        /// </summary>
        static List<CardGridTemplate> Cards() => Phone.Items(Phone.Find<CollectionView>()).Select(v => Phone.Find<CardGridTemplate>(v)).ToList();

        static void Back()
        {
            var page = Phone.CurrentPage;
            // FindAll searches the current page, so this taps its first StackLayout with a gesture
            // recognizer, the back control.
            Phone.Tap(Phone.Find<StackLayout>(match: s => s.GestureRecognizers.Count > 0));
            Assert.True(Phone.WaitFor(() => Phone.CurrentPage != page));
        }

        [Fact]
        public void ACardSourceSwitchesToItsFirstLevelAndEmptiesTheDeckOnceConfirmed()
        {
            OpenCardsTab(CC.JLPT5);
            TapBadge(Rows()[0]);
            Assert.NotEmpty(App.DB.GetSelectedPhrases());

            // The deck is not empty, so the source change asks to empty it; the queued true
            // accepts.
            TapAndLoad("JFBP", answer: true);

            Assert.Equal("Deck Contents", Phone.Alerts.Last().Title);
            Assert.Equal(CC.JFBP1, Settings.Cc);
            Assert.Equal("E", Button("JFBP").State);
            Assert.Equal("E", Button("JFBP1").State);
            Assert.Empty(App.DB.GetSelectedPhrases());
            Assert.Equal("0 cards", DeckLine());
            Assert.All(Rows(), row => Assert.StartsWith("JFBP1-", row.Text1));
            // The deck was emptied, so no set of the new level is selected.
            Assert.All(Rows(), row => Assert.Equal("D", row.State));
            Assert.Equal(App.DB.GetPhraseCounts().JFBP1, Rows().Sum(Words));
        }

        [Fact]
        public void ACardSourceAnsweredNoLeavesTheSourceTheListAndTheDeck()
        {
            OpenCardsTab(CC.JLPT5);
            TapBadge(Rows()[0]);
            var deck = App.DB.GetSelectedPhrases().Select(p => p.PhraseId).ToList();
            var sets = Rows().Select(row => row.Text1).ToList();

            // No answer is queued, so the alert stays open until Phone.Answer.
            Phone.Tap(Button("User"));
            Assert.Equal("Deck Contents", Phone.OpenAlert.Title);
            Phone.Answer(false);

            Assert.Equal(CC.JLPT5, Settings.Cc);
            Assert.Equal("E", Button("JLPT").State);
            Assert.Equal("D", Button("User").State);
            Assert.Equal(deck, App.DB.GetSelectedPhrases().Select(p => p.PhraseId));
            Assert.Equal(sets, Rows().Select(row => row.Text1));
            Assert.Equal("E", Rows()[0].State);
            Assert.Equal($"{deck.Count} visible cards", DeckLine());
        }

        [Fact]
        public void ALevelListsItsCardSetsWithWordAndHiddenCounts()
        {
            OpenCardsTab(CC.JLPT5);
            App.DB.UpdatePhrase(PHRASE.H, 1);
            var alerts = Phone.Alerts.Count;

            TapAndLoad("N1");

            Assert.Equal(alerts, Phone.Alerts.Count); // an empty deck is not asked about
            Assert.Equal(CC.JLPT1, Settings.Cc);
            Assert.Equal("E", Button("N1").State);
            // Compared as numbers, so N1-2 must come before N1-10, unlike in string order.
            var numbers = Rows().Select(row => int.Parse(row.Text1.Substring("N1-".Length))).ToList();
            Assert.Equal(numbers.OrderBy(n => n), numbers);
            Assert.Equal(App.DB.GetPhraseCounts().JLPT1, Rows().Sum(Words));
            // With every card hidden, the hidden count in Text2 equals the word count in Message.
            Assert.All(Rows(), row => Assert.Equal(row.Message, row.Text2)); // every card is hidden
        }

        [Fact]
        public void ACardSetToggledOnAndOffFillsAndEmptiesTheDeck()
        {
            OpenCardsTab(CC.JLPT5);
            // Uses the largest set; Set() finds the row again after each reload, and Single throws
            // if two rows share the name.
            var name = Rows().OrderBy(Words).Last().Text1;
            BadgePlusGridTemplate Set() => Rows().Single(row => row.Text1 == name);
            var words = Words(Set());

            TapBadge(Set());
            Assert.Equal("E", Set().State);
            Assert.Equal(words, App.DB.GetSelectedPhrases().Count);
            Assert.Equal($"{words} visible cards", DeckLine());
            Phone.TapTab("Deck");
            Assert.True(Phone.WaitFor(() => Phone.Screen().Contains($"You have {words} cards viewable out of {words} cards.")));

            Phone.TapTab("Cards");
            // After the tab switch the list reloads, so both conditions are needed before reading
            // the rows.
            Assert.True(Phone.WaitFor(() => !_vm.IsBusy && Rows().Count > 0));
            Assert.Equal("E", Set().State);
            TapBadge(Set());
            Assert.Equal("D", Set().State);
            Assert.Empty(App.DB.GetSelectedPhrases());
            Assert.Equal("0 cards", DeckLine());
            Phone.TapTab("Deck");
            Assert.True(Phone.WaitFor(() => Phone.Screen().Contains("You don't have any cards selected for the deck.")));
        }

        [Fact]
        public void ACategoryGroupOpensItsCategoriesAndTheirPhrasesJoinTheDeck()
        {
            OpenCardsTab(CC.JLPT5);
            TapAndLoad("Categories");
            Assert.Equal(CC.Cat, Settings.Cc);
            var groups = Phone.FindAll<ArrowGridTemplate>(match: Phone.IsShown);
            Assert.Equal(App.DB.GetAllCategoryGroupsCount(), groups.Count);
            // Nothing is selected yet, so every group counts 0 in Text2.
            Assert.All(groups, group => Assert.Equal("0", group.Text2));
            var name = groups[0].Text1;

            Phone.Tap(groups[0]);
            Assert.True(Phone.WaitFor(() => Phone.CurrentPage is CategoriesPage && Rows().Count > 0));
            Assert.Contains($"{name} Card Sets", Phone.Texts());
            var category = Rows()[0];
            TapBadge(category);
            Assert.Equal("E", category.State);
            Assert.Equal(Words(category), App.DB.GetSelectedPhrases().Count);

            Back();
            Assert.True(Phone.WaitFor(() => Phone.CurrentPage is CardsTabPage && !_vm.IsBusy));
            var group = Phone.FindAll<ArrowGridTemplate>(match: Phone.IsShown).Single(g => g.Text1 == name);
            // Only this category is selected, so its group's count equals the category's word
            // count.
            Assert.Equal(category.Message, group.Text2);
            Assert.Equal($"{Words(category)} visible cards", DeckLine());
        }

        [Fact]
        public void ACardListShowsTheSetsCardsAndItsHideAndF1TagsMakeTheHiddenAndF1Collections()
        {
            OpenCardsTab(CC.JLPT5);
            var set = Rows()[0];
            TapBadge(set);
            var cards = OpenCardList(set);
            Assert.Equal(set.Text1, ((CardListPage)Phone.CurrentPage).PageTitle);
            Assert.Equal(Words(set), cards.Count);
            Assert.All(cards, card =>
            {
                Assert.False(string.IsNullOrEmpty(card.Text1 + card.Text2 + card.Text4));
                Assert.Matches("^#[0-9]+$", card.Row);
            });

            // Card 0 gets F3 and Hide and card 1 gets F1, which gives the counts (Hidden 1, F1 1,
            // F2 0, F3 1) checked below.
            Phone.Tap(Phone.Find<Button>(cards[0], b => b.Text == "F3"));
            Phone.Tap(Phone.Find<Button>(cards[0], b => b.Text == "Hide"));
            Phone.Tap(Phone.Find<Button>(cards[1], b => b.Text == "F1"));
            // Reread, since the earlier views do not reflect the taps.
            cards = Cards();
            Assert.Equal("E", cards[0].HState);
            Assert.Equal("E", cards[1].F1State);
            Assert.Equal("D", cards[1].HState);
            var counts = App.DB.GetPhraseCounts();
            Assert.Equal((1, 1, 0, 1), (counts.Hidden, counts.F1, counts.F2, counts.F3));

            // the deck counts the hidden card anew
            Back();
            Assert.True(Phone.WaitFor(() => !_vm.IsBusy));
            Assert.Equal($"{cards.Count - 1} visible and 1 hidden card", DeckLine());
            Phone.TapTab("Deck");
            Assert.True(Phone.WaitFor(() => Phone.Screen().Contains($"out of {cards.Count} cards. The card you cannot see has been tagged as Hidden by you.")), Phone.Screen());
            // GoTo waits for the navigation and rethrows any error it raised.
            Phone.GoTo("//HelpTab/DictionaryPage");
            Assert.Contains("One word or phrase is tagged as hidden", Phone.Texts());
            Phone.TapTab("Cards");
            // The deck holds the set's cards, so the source change is confirmed; the single row
            // then lists only the F1-tagged card.
            TapAndLoad("User", answer: true);
            Assert.Equal(new[] { cards[1].PhraseId }, OpenCardList(Rows().Single()).Select(c => c.PhraseId));
            Back();
            TapAndLoad("Hidden");
            Assert.Equal(new[] { cards[0].PhraseId }, OpenCardList(Rows().Single()).Select(c => c.PhraseId));
            // the card list clears the hidden card's F3 tag, and the Dictionary counts it anew
            Phone.GoTo("//HelpTab");
            Phone.GoTo("//HelpTab/DictionaryPage");
            Assert.Equal(new[] { "F3", "No words or phrases" }, Phone.Texts().SkipWhile(t => t != "F3").Take(2));
        }

        [Fact]
        public void ALongCardListShowsMoreCardsAsItScrolls()
        {
            OpenCardsTab(CC.JLPT5);
            // Every phrase gets F2, so the F2 set of the user source holds all of them.
            App.DB.UpdatePhrase(PHRASE.F2, 1);
            TapAndLoad("User");
            TapAndLoad("F2");
            Assert.Equal(App.DB.GetPhraseCounts().All, Words(Rows().Single()));

            // The list starts with 20 cards; reaching the remaining-items threshold loads 20 more,
            // giving 40.
            Assert.Equal(20, OpenCardList(Rows().Single()).Count);
            Phone.Run(() => Phone.Find<CollectionView>().SendRemainingItemsThresholdReached());
            Assert.Equal(40, Cards().Count);
        }

        [Fact]
        public void AnN1SetPastTheTwentiethListsAndSelectsItsOwnCards()
        {
            OpenCardsTab(CC.JLPT1);
            // Takes the first set numbered above 20, for example N1-21, and checks that its card
            // list shows the selected cards in the same order.
            var set = Rows().First(row => int.Parse(row.Text1.Substring("N1-".Length)) > 20);

            TapBadge(set);
            var selected = App.DB.GetSelectedPhrases().Select(p => p.PhraseId).ToList();
            Assert.Equal(Words(set), selected.Count);
            Assert.Equal(selected, OpenCardList(set).Select(card => card.PhraseId));
        }
    }
}
