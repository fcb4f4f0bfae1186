/*
 * Drives the Deck tab end to end through the Phone harness and checks the view model, on-screen
 * texts and database rows after each tap. Every test first calls OpenDeck, which restarts the app,
 * picks a category, zeroes points and fixes the settings the asserts depend on. The vm field it
 * sets is read by WaitCard, Reveal, TapCard and Dispose, so OpenDeck must run before any of them.
 * Card timers are awaited with Phone.WaitFor, and points decay is driven with Phone.Advance.
 * Dispose stops the deck after each test so no loop or timer reaches the next test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Japanese.Enums;
using Japanese.Templates;
using Platform;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Japanese.Tests
{
    /// <summary>
    /// The Deck tab as a user runs it: cards chosen on the Cards tab's path (a small category), then
    /// Start, the card's icons, a tap on the card, the point and quiz buttons. Card timers are one
    /// second of real time; a tap on the card skips them.
    /// </summary>
    public class DeckTests : IDisposable
    {
        /// <summary>
        /// Set by OpenDeck and null until then; Dispose's wait treats null as done so a failed
        /// OpenDeck still lets cleanup finish.
        /// </summary>
        DeckTabViewModel vm;

        /// <summary>
        /// WaitCard compares MeaningTextColor with this resource colour to tell a shown meaning
        /// from a hidden one.
        /// </summary>
        static Color Showing => (Color)Application.Current.Resources["WordTextColor"];

        // A new start of the app with the smallest category that has a meaning with ';' (for MaxT) chosen (or no cards), the settings a
        // test leans on, then the Deck tab.
        DeckTabViewModel OpenDeck(MO mode, Action settings = null, bool cards = true)
        {
            Phone.Start();
            if (VersionTracking.IsFirstLaunchEver)
                Phone.Start(); // on the first launch ever the Deck's welcome chooses cards itself
            // Clears any cards still selected by an earlier test, so the deck holds only the
            // category chosen below (or nothing when cards is false).
            App.DB.RemoveSelected();
            Settings.Cc = CC.Cat;
            if (cards)
            {
                // Looks across every category group for categories with at least 4 words, none
                // hidden, and one meaning containing ';', then takes the smallest. Tests rely on
                // the size, for example deck[2] and deck[^2]. First throws if no category
                // qualifies.
                var set = App.DB.GetCardSetWithWordCount().SelectMany(g => App.DB.GetCategoriesForCategoryGroups(g.Id))
                    .Where(c => c.TotalWordCount >= 4 && c.TotalHiddenCount == 0 && App.DB.GetPhrasesForCardSet(c.Id).Any(p => p.English.Contains(';'))).OrderBy(c => c.TotalWordCount).First();
                App.DB.UpdateCardSetIsToggled(true, set.Id);
            }
            // Resetting the deck and zeroing points puts every card at 0, below the Pts threshold
            // of 2, so all cards are viewable.
            Helpers.Deck.ResetDeck();
            App.DB.ReducePointsToZero();
            Settings.Mode = mode;
            Settings.Co = CO.FirstToLast;
            Settings.Cfs = LANG.EnglishKana;
            Settings.Pti = PTI.One;
            Settings.Ati = ATI.One;
            Settings.Audp = Settings.Audm = Settings.Adp = false;
            Settings.Cid = Settings.Cif = Settings.Dif = Settings.Tif = true;
            Settings.MaxT = 5;
            Settings.Prt = PRT.Never;
            Settings.Prm = PRM.All;
            Settings.Btns = BTN.Three;
            Settings.ABtn = 1; Settings.BBtn = 2; Settings.CBtn = 3;
            Settings.Pts = 2;
            // With no quiz history, DefaultIfEmpty gives 0, so Settings.Quiz is 0 and Start offers
            // Quiz 1.
            Settings.Quiz = App.DB.GetQuizHistory(0).Select(q => q.QuizId).DefaultIfEmpty().Max(); // the next quiz is the newest
            // Runs after the defaults so a test can override them, and before the Deck tab opens
            // so the tab reads the final values.
            settings?.Invoke();
            Phone.TapTab("Deck");
            vm = ((DeckTabPage)Phone.CurrentPage).vm;
            // A non-null Msg1 is taken as the sign that the tab has loaded.
            Assert.True(Phone.WaitFor(() => vm.Msg1 != null));
            return vm;
        }

        public void Dispose()
        {
            // leave the deck stopped and the tab, so its card loop and points timer end
            App.showCard = STATUS.Stopped;
            Phone.TapTab("Home");
            // a card being drawn finishes its pass on the next pumps: let it end before the next test
            Phone.WaitFor(() => vm == null || !vm.WordViewVisible || vm.DetailOpacity == 1);
            // The predicate is never true, so this is a plain 200 ms pump.
            Phone.WaitFor(() => false, 200);
            Settings.Mode = MO.Learn; // the default: Home's start turns Adaptive Select off in Quiz mode
        }

        /// <summary>
        /// Read fresh from the database on each access, so points and Viewed changes show up. Tests
        /// copy it into a local deck to keep the starting order after cards leave.
        /// </summary>
        static List<Phrase> Deck => App.DB.GetSelectedPhrases();

        /// <summary>
        /// Single throws when the id is missing from the deck.
        /// </summary>
        static Phrase InDb(string id) => Deck.Single(p => p.PhraseId == id);

        static void TapStart() => Phone.Tap(Phone.Find<Button>(null, b => Phone.IsShown(b) && b.Text != null && b.Text.StartsWith("Start")));

        static void TapButton(string text) => Phone.Tap(Phone.Find<Button>(null, b => Phone.IsShown(b) && b.Text == text));

        /// <summary>
        /// Finds the shown GridFEFE holding a label whose text is the given icon glyph.
        /// </summary>
        static void TapIcon(string icon) => Phone.Tap(Phone.Find<GridFEFE>(null, g => Phone.IsShown(g) && g.Children.OfType<Label>().Any(l => l.Text == icon)));

        /// <summary>
        /// The card is the shown grid whose tap gesture is bound to vm.WordGridClickedCmd.
        /// </summary>
        void TapCard() => Phone.Tap(Phone.Find<Grid>(null, g => Phone.IsShown(g) && g.GestureRecognizers.OfType<TapGestureRecognizer>().Any(t => t.Command == vm.WordGridClickedCmd)));

        // waits for the card with this id, its meaning shown (or not yet)
        void WaitCard(string id, bool meaning = true) =>
            Assert.True(Phone.WaitFor(() => vm.WordViewVisible && vm.DetailOpacity == 1 && vm.phrase?.PhraseId == id && (vm.MeaningTextColor == Showing) == meaning), $"card {id} not shown; on {vm.phrase?.PhraseId}");

        // a tap on the card's heading shows its meaning at once
        void Reveal(string id)
        {
            // The heading-only wait comes first, so a card whose meaning already shows fails here
            // rather than passing unnoticed.
            WaitCard(id, meaning: false);
            TapCard();
            WaitCard(id);
        }

        static bool Shows(string text) => Phone.Texts().Any(t => t.Trim() == text);

        /// <summary>
        /// Uses FindAll so an absent button simply gives false.
        /// </summary>
        static bool StartShown() => Phone.FindAll<Button>(null, b => Phone.IsShown(b) && b.Text != null && b.Text.StartsWith("Start")).Any();

        /// <summary>
        /// Icon glyph texts matched by TapIcon; each name gives the icon's role.
        /// </summary>
        const string First = "\uF078", Prev = "\uF053", Next = "\uF054", Last = "\uF077", Stop = "\uF04D", Pause = "\uF04C", Play = "\uF04B";

        [Fact]
        public void EmptyDeckShowsTheNoCardsMessageAndNoCard()
        {
            // With cards false no category is toggled, so the deck is empty.
            OpenDeck(MO.Learn, cards: false);

            Assert.True(Phone.WaitFor(() => vm.NoCardsVisible));
            var texts = Phone.Texts();
            Assert.Contains(texts, t => t.StartsWith("You don't have any cards selected for the deck."));
            Assert.DoesNotContain(texts, t => t.StartsWith("Start"));
            Assert.False(vm.WordViewVisible);
        }

        [Fact]
        public void LearnShowsEachCardHeadingThenMeaningSpeaksItMarksItViewedAndLogsTheViews()
        {
            OpenDeck(MO.Learn, settings: () =>
            {
                // MaxT 1 keeps only the first part of a ';' meaning. Rp 2 and Rm 1 set how often
                // the phrase and the meaning are spoken.
                Settings.Cid = false; Settings.Audp = Settings.Audm = true; Settings.Rp = 2; Settings.Rm = 1; Settings.MaxT = 1; Settings.Pti = PTI.Two;
                // The settings callback runs before the tab opens, so the deck it shows starts
                // with the ';' card.
                foreach (var p in Deck.TakeWhile(p => !p.English.Contains(';'))) // the first card has "a; b"
                    App.DB.UpdatePhrase(PHRASE.S, false, p.PhraseId);
            });
            var deck = Deck;
            // For "a; b", Split gives "a", the one part MaxT 1 allows.
            var english = deck[0].English.Split(';')[0]; // MaxT 1: only "a"
            // Counted before the run so the later check is relative to existing history.
            var viewsBefore = App.DB.GetViewHistory(0).Sum(v => v.Learn);
            TextToSpeech.Spoken.Clear();

            Assert.Contains($"You have {deck.Count} cards viewable out of {deck.Count} cards.", Phone.Texts().Select(t => t.Trim()));
            TapStart();

            // the first card, its heading in English, the meaning in kana once the phrase time (2 s) is up
            WaitCard(deck[0].PhraseId, meaning: false);
            Assert.Equal(english, vm.Detail0);
            Assert.True(Phone.WaitFor(() => vm.Tif2Info == "2"));
            Assert.Equal(deck[0].Kana, vm.Detail1);
            WaitCard(deck[0].PhraseId);
            var texts = Phone.Texts();
            Assert.Contains("Learn :", texts);
            Assert.Contains($"> 1 of {deck.Count}", texts);
            Assert.DoesNotContain("Card Id:", texts);
            // The first two utterances are the English heading, spoken twice, in a GB locale.
            // Index 2 is the Japanese meaning in a JP locale, using kanji or falling back to kana.
            Assert.Equal(new[] { english, english }, TextToSpeech.Spoken.Take(2).Select(s => s.Text)); // Rp 2
            Assert.Equal("GB", TextToSpeech.Spoken[0].Options.Locale.Country);
            Assert.Equal(deck[0].Kanji ?? deck[0].Kana, TextToSpeech.Spoken[2].Text);
            Assert.Equal("JP", TextToSpeech.Spoken[2].Options.Locale.Country);

            // after the meaning time the next card comes by itself
            WaitCard(deck[1].PhraseId, meaning: false);
            Assert.True(InDb(deck[0].PhraseId).Viewed);
            Assert.True(InDb(deck[1].PhraseId).Viewed);
            // Two cards were shown, so the Learn view count rises by exactly 2.
            Assert.Equal(viewsBefore + 2, App.DB.GetViewHistory(0).Sum(v => v.Learn));

            TapIcon(Stop);
            Assert.True(Phone.WaitFor(() => vm.LearnStartViewVisible));
            Assert.Contains("Continue Learning", Phone.Texts());
            // The newest logged item must be a ViewsLog carrying those two Learn views.
            var log = App.DB.GetCosmosLimit10().First();
            Assert.EndsWith(nameof(ViewsLog), log.SerializedType);
            Assert.Contains("\"Learn\":2", log.SerializedItem);
        }

        [Fact]
        public void TheCardsIconsAndATapMoveThroughTheDeck()
        {
            OpenDeck(MO.Learn, () => Settings.Ati = ATI.Five);
            var deck = Deck;
            TapStart();
            WaitCard(deck[0].PhraseId, meaning: false);
            // On the first card the First icon is hidden.
            Assert.False(Phone.IsShown(Phone.Find<GridFEFE>(null, g => g.Children.OfType<Label>().Any(l => l.Text == First))));

            TapCard(); // the meaning at once
            WaitCard(deck[0].PhraseId);
            TapIcon(Next);
            WaitCard(deck[1].PhraseId, meaning: false);
            TapIcon(Last);
            WaitCard(deck[^1].PhraseId, meaning: false);
            // On the last card the Next icon is hidden.
            Assert.False(Phone.IsShown(Phone.Find<GridFEFE>(null, g => g.Children.OfType<Label>().Any(l => l.Text == Next))));
            TapIcon(Prev);
            WaitCard(deck[^2].PhraseId, meaning: false);
            TapIcon(First);
            WaitCard(deck[0].PhraseId, meaning: false);

            // paused, the heading stays; a tap then shows the meaning, and play runs on
            TapIcon(Pause);
            Assert.True(Phone.WaitFor(() => Shows("Paused at:")));
            // Waits longer than one card timer so an unpaused deck would have shown the meaning.
            Phone.WaitFor(() => false, 1300);
            WaitCard(deck[0].PhraseId, meaning: false);
            TapCard();
            WaitCard(deck[0].PhraseId);
            // After Play, a tap moves straight on to the next card.
            TapIcon(Play);
            TapCard();
            WaitCard(deck[1].PhraseId, meaning: false);

            TapIcon(Stop);
            Assert.True(Phone.WaitFor(() => vm.LearnStartViewVisible && !vm.WordViewVisible));
        }

        [Fact]
        public void PracticePointButtonsScoreTheCardAndTheResetButtonsLowerThePoints()
        {
            OpenDeck(MO.Practice);
            var deck = Deck;
            TapStart();
            Reveal(deck[0].PhraseId);
            var buttons = Phone.FindAll<PLRButton>(null, b => Phone.IsShown(b)).Select(b => b.Text);
            // Three buttons come from Btns Three with ABtn to CBtn set to 1, 2 and 3.
            Assert.Equal(new[] { "1 ☆", "2 ☆", "3 ☆" }, buttons);

            TapButton("2 ☆");
            Assert.Equal(2, InDb(deck[0].PhraseId).Points);
            // Two stars show the card's two points.
            Assert.Contains("☆☆", Phone.Texts());
            TapButton("3 ☆"); // past the threshold of 2: the card leaves the deck
            Assert.Equal(3, InDb(deck[0].PhraseId).Points);
            TapCard();
            // The next tap moves to another card, since deck[0] now has 3 points, above the
            // threshold of 2.
            Assert.True(Phone.WaitFor(() => vm.phrase.PhraseId != deck[0].PhraseId && vm.DetailOpacity == 1));
            // The counter's total drops by one for the card that left.
            Assert.Contains($"of {deck.Count - 1}", Phone.Texts().Single(t => t.StartsWith("> ")));

            TapIcon(Stop);
            Assert.True(Phone.WaitFor(() => vm.PracticeStartViewVisible));
            TapButton("Deduct one point from every card");
            // A deduction takes the card from 3 points to 2.
            Assert.Equal(2, InDb(deck[0].PhraseId).Points);
            // Answers the confirmation alert with yes before the button raises it.
            Phone.QueueAnswer(true);
            TapButton("Set points to zero for every card");
            Assert.Equal("Reset points", Phone.Alerts.Last().Title);
            Assert.All(Deck, p => Assert.Equal(0, p.Points));
        }

        [Fact]
        public void PracticeDecayLowersPointsEveryIntervalOnAllOrOneRandomCardAndTheShownCard()
        {
            OpenDeck(MO.Practice, settings: () =>
            {
                // A five-second decay interval, and every card at 3 points, above the threshold of
                // 2.
                Settings.Prt = PRT.FiveSeconds;
                foreach (var p in Deck)
                    App.DB.SetPoints(p.PhraseId, 3);
            });
            var total = Deck.Sum(p => p.Points);

            // At 4 s no interval has passed, so the total is unchanged.
            Phone.Advance(TimeSpan.FromSeconds(4));
            Assert.Equal(total, Deck.Sum(p => p.Points));
            Assert.False(StartShown()); // every card above the threshold: nothing to start
            // At 5 s each card goes 3 → 2, reaching the threshold, so Start appears.
            Phone.Advance(TimeSpan.FromSeconds(1));
            Assert.All(Deck, p => Assert.Equal(2, p.Points));
            Assert.True(Phone.WaitFor(() => vm.PracticeStartBtnVisible && StartShown()));

            // a visit to another tab within the interval leaves one timer running
            Phone.TapTab("Home");
            Phone.TapTab("Deck");
            var deck = Deck;
            TapStart();
            Reveal(deck[0].PhraseId);
            // If a second timer were running, points would drop by more than one here; one timer
            // gives 2 → 1.
            Phone.Advance(TimeSpan.FromSeconds(5));
            Assert.All(Deck, p => Assert.Equal(1, p.Points));
            // The shown card's star info reflects its one remaining point.
            Assert.True(Phone.WaitFor(() => vm.Cif2aInfo == "☆"));
            TapButton("1 ☆"); // from the decayed point
            Assert.Equal(2, InDb(deck[0].PhraseId).Points);

            // Random lowers a single card. Before the advance deck[0] has 2 points and the others
            // 1 each, a total of count + 1; one card loses a point, so the total becomes count.
            Settings.Prm = PRM.Random;
            Phone.Advance(TimeSpan.FromSeconds(5));
            Assert.Equal(deck.Count, Deck.Sum(p => p.Points));
        }

        [Fact]
        public void QuizScoresEachCardSavesTheResultAndRefusesTabSwitches()
        {
            OpenDeck(MO.Quiz);
            var deck = Deck;
            App.DB.UpdatePhrase(PHRASE.SC, true, deck[2].PhraseId);
            var quiz = Settings.Quiz;
            // Start offers the next quiz number after Settings.Quiz.
            Assert.Contains($"Start Quiz {quiz + 1}", Phone.Texts());

            TapStart();
            // Tapping Start advances Settings.Quiz to the new quiz id.
            Assert.Equal(quiz + 1, Settings.Quiz);
            Reveal(deck[0].PhraseId);
            // Cards not yet reached stay unviewed and unscored.
            Assert.All(Deck.Skip(1), p => { Assert.False(p.Viewed); Assert.Null(p.Score); });
            TapButton("\uF00C"); // ✓
            // One correct out of one viewed; after the ✗ below it reads one out of two.
            Assert.Contains("1 : 1", Phone.Texts());
            TapCard();
            Reveal(deck[1].PhraseId);
            TapButton("\uF00D"); // ✗
            Assert.Contains("1 : 2", Phone.Texts());
            Assert.Equal(1, InDb(deck[0].PhraseId).Score);
            // ✓ stores a score of 1 and ✗ a score of 0.
            Assert.Equal(0, InDb(deck[1].PhraseId).Score);

            // Switching tabs during a quiz raises a "Quiz" alert and the Deck page stays current.
            Phone.TapTab("Home");
            Assert.Equal("Quiz", Phone.Alerts.Last().Title);
            Assert.IsType<DeckTabPage>(Phone.CurrentPage);

            Phone.QueueAnswer(true);
            TapIcon(Stop);
            Assert.Equal($"Stop Quiz {quiz + 1}", Phone.Alerts.Last().Title);
            Assert.True(Phone.WaitFor(() => vm.QuizStartViewVisible));
            var saved = App.DB.GetQuizHistoryLimit5().First();
            // Saved as quiz id, correct count and viewed count, and shown below as 1 of 2 = 50%.
            Assert.Equal((quiz + 1, 1, 2), (saved.QuizId, saved.Score, saved.Viewed));
            var texts = Phone.Texts();
            Assert.Contains($"{quiz + 1}", texts);
            Assert.Contains("50%", texts);

            Phone.QueueAnswer(true);
            // Taps the delete button inside the quiz history row after queuing yes for its
            // confirmation.
            Phone.Tap(Phone.Find<Button>(Phone.Find<QuizGridTemplate>(), b => b.Text == "\uf2ed"));
            Assert.Equal("Delete Quiz", Phone.Alerts.Last().Title);
            Assert.DoesNotContain(App.DB.GetQuizHistoryLimit5(), q => q.QuizId == quiz + 1);
        }

        [Fact]
        public void ScreenTimeIsPausedWhenTheDeckStopsAndWrittenWhenThePageGoesAway()
        {
            OpenDeck(MO.Practice);
            int Seconds() => App.DB.GetScreenHistory(0).Sum(s => s.Practice);
            var before = Seconds();
            TapStart();
            // Runs the deck for 1.2 s of real time before stopping.
            Phone.WaitFor(() => false, 1200);
            TapIcon(Stop);
            Assert.True(Phone.WaitFor(() => vm.PracticeStartViewVisible));
            Phone.WaitFor(() => false, 1200);
            // Stopping pauses the counter; nothing is written yet, even after another 1.2 s
            // stopped.
            Assert.Equal(before, Seconds());

            Phone.TapTab("Home");
            // Leaving the page writes the running time: 1 second, since the stopped time is not
            // counted.
            Assert.Equal(before + 1, Seconds());
        }

        [Fact]
        public void LastToFirstStartsAtTheLastCardAndRandomPicksAnyOtherCardNext()
        {
            OpenDeck(MO.Learn, settings: () => Settings.Co = CO.LastToFirst);
            var deck = Deck;
            TapStart();
            WaitCard(deck[^1].PhraseId, meaning: false);
            // A "<" counter starting at count of count marks reverse order.
            Assert.Contains($"< {deck.Count} of {deck.Count}", Phone.Texts());
            TapCard();
            WaitCard(deck[^1].PhraseId);
            TapCard();
            WaitCard(deck[^2].PhraseId, meaning: false);
            TapIcon(Stop);
            Assert.True(Phone.WaitFor(() => vm.LearnStartViewVisible));

            // The order changes while the deck is stopped, and Continue Learning resumes with it.
            Settings.Co = CO.Random;
            TapButton("Continue Learning");
            var seen = new List<string>();
            for (int i = 0; i < 3; i++)
            {
                // LearnViews rises by one per card, marking each new random card.
                Assert.True(Phone.WaitFor(() => vm.LearnViews == seen.Count + 1));
                // A random pick never repeats the card just shown.
                Assert.NotEqual(seen.LastOrDefault(), vm.phrase.PhraseId);
                seen.Add(vm.phrase.PhraseId);
                // Random order marks its counter with "~".
                Assert.StartsWith("~ ", Phone.Texts().Single(t => t.StartsWith("~")));
                Reveal(vm.phrase.PhraseId);
                TapCard();
            }
            Assert.All(seen, id => Assert.Contains(deck, p => p.PhraseId == id));
        }

        [Fact]
        public void ScoringTheLastCardOutOfTheDeckGoesOnFromTheFirst()
        {
            OpenDeck(MO.Practice);
            var deck = Deck;
            TapStart();
            WaitCard(deck[0].PhraseId, meaning: false);
            TapIcon(Last);
            Reveal(deck[^1].PhraseId);
            // Three points takes the last card past the threshold, so it leaves the deck.
            TapButton("3 ☆");
            TapCard();

            // With no card after it, the deck goes on from the first card, one card shorter.
            WaitCard(deck[0].PhraseId, meaning: false);
            Assert.Contains($"> 1 of {deck.Count - 1}", Phone.Texts());
        }

        [Fact]
        public void WithPointsReductionNeverNoPointsAreTakenOff()
        {
            OpenDeck(MO.Practice, settings: () => App.DB.SetPoints(Deck[0].PhraseId, 3));
            // Two three-hour advances give any interval time to fire, yet Never removes nothing.
            Phone.Advance(TimeSpan.FromHours(3));
            Phone.Advance(TimeSpan.FromHours(3));
            Assert.Equal(3, Deck[0].Points);
        }

        [Fact]
        public void AQuizStopAnsweredNoRunsOnAndAnsweringEveryCardEndsIt()
        {
            OpenDeck(MO.Quiz);
            var deck = Deck;
            TapStart();
            // Read after Start, so quiz is already the new quiz id.
            var quiz = Settings.Quiz;
            WaitCard(deck[0].PhraseId, meaning: false);

            // Declines the stop confirmation, so the quiz keeps running.
            Phone.QueueAnswer(false);
            TapIcon(Stop);
            Phone.WaitFor(() => false, 300);
            Assert.Equal($"Stop Quiz {quiz}", Phone.Alerts.Last().Title);
            Assert.True(vm.WordViewVisible && !vm.QuizStartViewVisible);

            // Answers every card correctly; answering the last one ends the quiz through the same
            // Stop Quiz alert.
            foreach (var card in deck)
            {
                Reveal(card.PhraseId);
                TapButton("\uF00C");
                TapCard();
            }
            // Queued yes answers the alert raised when the quiz ends.
            Phone.QueueAnswer(true);
            Assert.True(Phone.WaitFor(() => vm.QuizStartViewVisible));
            Assert.Equal($"Stop Quiz {quiz}", Phone.Alerts.Last().Title);
            var saved = App.DB.GetQuizHistoryLimit5().First();
            // Every card correct gives score and viewed both equal to the deck size.
            Assert.Equal((quiz, deck.Count, deck.Count), (saved.QuizId, saved.Score, saved.Viewed));
        }
    }
}
