/*
 * Walks the Help tab and pages that no route opens through the Phone harness and checks their
 * titles and texts against the database, version tracking and display info. StartOnHelp, Open and
 * Back navigate by tapping rows or the back label, then wait for Phone.CurrentPage to change. Show
 * swaps Application.Current.MainPage on the UI loop for standalone pages. The Progress test hooks
 * the canvas paint and counts pixel colours.
 */
using System;
using System.Linq;
using Japanese.Enums;
using Japanese.Templates;
using Japanese.Views;
using Japanese.Views.Help;
using Japanese.Views.HomeTab.Xaml;
using Platform;
using Rg.Plugins.Popup.Services;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xunit;

namespace Japanese.Tests
{
    /// <summary>
    /// Each test starts the app anew through StartOnHelp or Show, so no test depends on another's
    /// state.
    /// </summary>
    public class HelpTests
    {
        // Starts the app on the Help tab.
        static HelpTabPage StartOnHelp()
        {
            Phone.Start();
            Phone.TapTab("Help");
            Assert.True(Phone.WaitFor(() => Phone.CurrentPage is HelpTabPage));
            return (HelpTabPage)Phone.CurrentPage;
        }

        // Taps the link row with this text and waits for the page it opens.
        static Page Open(string row)
        {
            var from = Phone.CurrentPage;
            // Rows are BaseGridTemplate views matched by their Text1.
            Phone.Tap(Phone.Find<BaseGridTemplate>(match: r => r.Text1 == row));
            Assert.True(Phone.WaitFor(() => Phone.CurrentPage != from), "nothing opened for " + row);
            return Phone.CurrentPage;
        }

        // Taps the page's back row (chevron and "Help") and waits for the page under it.
        static Page Back()
        {
            var from = Phone.CurrentPage;
            // The back row is the parent of the "Help" label, so the tap goes to that parent view.
            Phone.Tap((View)Phone.Find<Label>(match: l => l.Text == "Help").Parent);
            Assert.True(Phone.WaitFor(() => Phone.CurrentPage != from));
            return Phone.CurrentPage;
        }

        /// <summary>
        /// The cast throws for any page that is not a HeadingView.
        /// </summary>
        static string Title(Page page) => ((HeadingView)page).PageTitle;

        [Fact]
        public void EachHelpRowOpensItsPageWithTitleAndTextAndBackReturnsToHelp()
        {
            var help = StartOnHelp();
            // Each tuple holds the row text, the expected title, and how the page's body text
            // starts.
            var pages = new[]
            {
                ("Introduction", "Introduction", "Our Mission"),
                ("Concept", "Concept", "Anki is the Japanese word for memory"),
                ("Points", "Points", "Points System"),
                ("Home", "Home Help", "As the app's main screen"),
                ("Cards", "Cards Help", "Over 10,000 words"),
                ("Deck", "Deck Help", "Header Area"),
                ("Settings", "Settings Help", "Card Timing"),
                ("Resources", "Resources", "Sources"),
                ("Privacy Policy", "Privacy Policy", "Information Collection And Use"),
                ("Terms and Conditions", "Terms & Conditions", "Changes to this Terms and Conditions"),
            };
            foreach (var (row, title, text) in pages)
            {
                var page = Open(row);
                Assert.Equal(title, Title(page));
                var texts = Phone.Texts(page);
                // A page's first two texts are the "Help" back label and its title.
                Assert.Equal(new[] { "Help", title }, texts.Take(2));
                Assert.Contains(texts, t => t.StartsWith(text));
                // Back must return the same HelpTabPage instance, not a new one.
                Assert.Same(help, Back());
            }

            // Settings help: its Card Audio link opens the page for this phone's platform (Android)
            Open("Settings");
            var settings = Phone.Texts();
            Assert.Contains("You can choose between Light and Dark themes.", settings);
            // No font size wording appears on the Settings help.
            Assert.DoesNotContain(settings, t => t.Contains("change the font size"));
            Assert.Contains("Please ensure that you have the language pack downloaded to hear the English and Japanese audios.", settings);
            var audio = Open("How to download Android Audio");
            Assert.Equal("Android Help", Title(audio));
            var texts2 = Phone.Texts(audio);
            Assert.Contains("How to download Android Audio", texts2);
            Assert.DoesNotContain("How to modify iOS Audio Settings", texts2);
            Assert.Same(help, Back());
        }

        [Fact]
        public void DictionaryShowsThePhraseCountsOfDb2()
        {
            Phone.Start();
            // With no phrase id given, the F1 to F5 and H flags are cleared, so the counts depend
            // only on the three tags set below.
            App.DB.UpdatePhrase(PHRASE.F1, false, PHRASE.F2, false);
            App.DB.UpdatePhrase(PHRASE.F3, false, PHRASE.F4, false);
            App.DB.UpdatePhrase(PHRASE.F5, false, PHRASE.H, false);
            var set = App.DB.GetCardSetWithWordCount().First();
            var ids = App.DB.GetPhrasesForCardSet(set.Id).Select(p => p.PhraseId).Take(3).ToList();
            // Two Hidden tags and one F2 tag give Hidden 2, and F2 "One word or phrase" while the
            // other F rows read none.
            App.DB.UpdatePhrase(PHRASE.H, true, ids[0]);
            App.DB.UpdatePhrase(PHRASE.H, true, ids[1]);
            App.DB.UpdatePhrase(PHRASE.F2, true, ids[2]);
            var counts = App.DB.GetPhraseCounts();

            StartOnHelp();
            var page = Open("Dictionary");
            var texts = Phone.Texts(page);
            Assert.Equal("Dictionary Info", Title(page));
            // The word total is in the fourth text on the page.
            Assert.Contains($"The dictionary contains {counts.All:N0} words.", texts[3]);
            Assert.Contains($"includes {counts.JLPT5 + counts.JLPT4 + counts.JLPT3 + counts.JLPT2 + counts.JLPT1:N0} unique words", string.Join("\n", texts));
            // The per-set figure is integer division, JLPT5 / 20.
            Assert.Contains($"Containing {counts.JLPT5} words in total, grouped into 20 sets each containing approximately {counts.JLPT5 / 20} words.", texts);
            Assert.Contains($"Containing {counts.JLPT1} words in total, grouped into 50 sets", string.Join("\n", texts));
            Assert.Contains($"Containing {counts.JFBP3} words in total", string.Join("\n", texts));
            Assert.Contains($"belonging to {App.DB.GetAllCategoryGroupsCount()} different categories and {App.DB.GetAllCategoriesCount()} sub categories", string.Join("\n", texts));
            Assert.Equal(2, counts.Hidden);
            Assert.Contains("2 words or phrases are tagged as Hidden.", texts);
            Assert.Contains(texts, t => t.StartsWith("The dictionary has one unique words and phrases you have tagged"));
            // Flag rows are listed from F5 down to F1, each followed by its count text.
            Assert.Equal(new[] { "F5", "No words or phrases", "F4", "No words or phrases", "F3", "No words or phrases", "F2", "One word or phrase", "F1", "No words or phrases" },
                texts.SkipWhile(t => t != "F5").Take(10));
        }

        [Fact]
        public void DetailsShowsTheVersionAndTheSourceDatabaseDate()
        {
            StartOnHelp();
            var page = Open("Application");
            var texts = Phone.Texts(page);
            Assert.Equal("Application Info", Title(page));
            // The four texts after the "Codebase" heading are version and build label/value pairs.
            Assert.Equal(new[] { "Version", Xamarin.Essentials.VersionTracking.CurrentVersion, "Build", Xamarin.Essentials.VersionTracking.CurrentBuild },
                texts.SkipWhile(t => t != "Codebase").Skip(1).Take(4));
            Assert.NotEqual("None", Settings.DbDateNow);
            // The date must be set for the "Database" pairs to be meaningful.
            Assert.Equal(new[] { "Date", Settings.DbDateNow, "Version", Settings.DbSecsNow },
                texts.SkipWhile(t => t != "Database").Skip(1).Take(4));
        }

        [Fact]
        public void PerformanceShowsTheStartFiguresAndTheDevice()
        {
            StartOnHelp();
            var page = Open("Metrics");
            var texts = Phone.Texts(page);
            var display = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo;
            Assert.Equal("Metrics", Title(page));
            Assert.Equal(new[] { "CPU", App.CPUSpeed.ToString(), "Database", App.DBSpeed.ToString() },
                texts.SkipWhile(t => t != "CPU").Take(4));
            Assert.Contains("Stand-in", texts);
            Assert.Contains(Xamarin.Essentials.DeviceInfo.Model, texts);
            Assert.Contains($"{display.Width} x {display.Height}", texts);
            // Density-independent size is width and height over density, truncated by the int
            // cast.
            Assert.Contains($"{(int)(display.Width / display.Density)} x {(int)(display.Height / display.Density)}", texts);
            Assert.Same(Phone.CurrentPage, page);
        }

        // Shows a page that no tab or route opens as the app's main page.
        static T Show<T>(Func<T> create) where T : Page
        {
            Phone.Start();
            T page = null;
            // The page is created and set as main page inside the UI run.
            Phone.Run(() => Application.Current.MainPage = page = create());
            Assert.Same(page, Phone.CurrentPage);
            return page;
        }

        [Fact]
        public void LoginSlidesMoveByButtonsAndTimerAndStartLearningOrSkipOpensTheShell()
        {
            var page = Show(() => new LoginPage());
            var carousel = Phone.Find<CarouselView>();
            var slides = Phone.Items(carousel);
            // Each slide's first text is its heading.
            Assert.Equal(new[] { "Welcome", "Cards", "Deck", "Points", "Settings" }, slides.Select(s => Phone.Texts(s)[0]));
            Assert.Equal(new[] { "Welcome", "Learn Japanese", "with flash cards", "Words from the JLPT and JFBP lists" }, Phone.Texts(slides[0]));
            bool Skip() => Phone.IsShown(Phone.Find<Label>(page, l => l.Text == "SKIP"));
            Button StartLearning() => Phone.Find<Button>(page, b => b.Text == "Start Learning");

            Phone.Tap(page.FindByName<View>("NextBtn"));
            Phone.Tap(page.FindByName<View>("NextBtn"));
            Phone.Tap(page.FindByName<View>("PreviousBtn"));
            // Two Next taps and one Previous leave the carousel at position 1.
            Assert.Equal(1, carousel.Position);
            Assert.True(Skip());

            // Thirty seconds of the slide timer carry it to the last slide, index 4, where SKIP
            // hides and Start Learning shows.
            Phone.Advance(TimeSpan.FromSeconds(30));
            Assert.Equal(4, carousel.Position);
            Assert.False(Skip());
            Assert.True(Phone.IsShown(StartLearning()));
            // The timer does not move past the last slide.
            Phone.Advance(TimeSpan.FromSeconds(10));
            Assert.Equal(4, carousel.Position);

            Phone.Tap(StartLearning());
            Assert.IsType<AppShell>(Application.Current.MainPage);
            Assert.IsType<HomeTabPage>(Phone.CurrentPage);

            page = Show(() => new LoginPage());
            Phone.Tap(Phone.Find<Label>(page, l => l.Text == "SKIP"));
            Assert.IsType<AppShell>(Application.Current.MainPage);
            Phone.Advance(TimeSpan.FromSeconds(10)); // the left page's timer has ended
            // The left page stays on its first slide, since its timer no longer runs.
            Assert.Equal(0, Phone.Find<CarouselView>(page).Position);
        }

        [Fact]
        public void LoadingPageIsRed()
        {
            var page = Show(() => new LoadingPage());
            Assert.Equal(Color.Red, page.BackgroundColor);
        }

        [Fact]
        public void DemoPopupIsPushedByItsPageAndPoppedByItsButton()
        {
            var page = Show(() => new DemoPopupPage());
            Phone.Tap(Phone.Find<Button>(page, b => b.Text == "Welcome to Xamarin.Forms!"));
            // Exactly one popup is pushed, and it is a DemoPopup.
            var popup = Assert.IsType<DemoPopup>(Assert.Single(PopupNavigation.Instance.PopupStack));
            Assert.Contains("This is a Popup", Phone.Texts(popup));

            Phone.Tap(Phone.Find<Button>(popup, b => b.Text == "X"));
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public void ProgressDrawsABlueRingWithARedQuarterOnItsCanvas()
        {
            var progress = Show(() => new ContentPage { Content = new Progress() }).Content;
            // Pixel counts and bitmap width are filled in by the paint handler.
            int red = 0, blue = 0, redLeft = 0, width = 0;
            Phone.Find<SKCanvasView>(progress).PaintSurface += (s, e) =>
            {
                using (var image = e.Surface.Snapshot())
                using (var bitmap = SKBitmap.FromImage(image))
                {
                    width = bitmap.Width;
                    for (var x = 0; x < bitmap.Width; x++)
                        for (var y = 0; y < bitmap.Height; y++)
                        {
                            var c = bitmap.GetPixel(x, y);
                            // redLeft counts red pixels left of the centre column, so 0 means the
                            // red part lies only on the right half.
                            if (c == SKColors.Red) { red++; if (x < bitmap.Width / 2 - 1) redLeft++; }
                            if (c == SKColors.Blue) blue++;
                        }
                }
            };
            // Laying the view out at 360 × 200 triggers the paint the handler measures.
            Phone.Run(() => progress.Layout(new Rectangle(0, 0, 360, 200)));
            Assert.True(width > 0);
            Assert.True(red > 0 && blue > 0, $"red {red}, blue {blue}");
            Assert.Equal(0, redLeft);
        }
    }
}
