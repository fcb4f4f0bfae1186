/*
 * Drives the Settings tab and the pages it opens through the simulated `Phone`. Each fact seeds
 * `Settings`, starts the app, and taps rows and buttons found by their text, often within one
 * row's subtree. It then checks `Settings`, each button's `"E"`/`"D"` state, the message texts and
 * the app resources. `Open` and `Back` move between the tab and a pushed page. `StartOnSettings`
 * restarts the app to show that each choice persisted and that the tab's summary rows reflect it.
 */
using System.Linq;
using Japanese.Enums;
using Japanese.Templates;
using Japanese.Views.SettingsTab.Xaml;
using Platform;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Japanese.Tests
{
    /// <summary>The Settings tab and the pages it opens, driven through their own rows and buttons.</summary>
    public class SettingsTests
    {
        // A new start of the app on the Settings tab.
        static void StartOnSettings()
        {
            Phone.Start();
            Phone.TapTab("Settings");
            Assert.IsType<SettingsTabPage>(Phone.CurrentPage);
        }

        // Taps the Settings tab's row that opens SettingsTab/route.
        static void Open(string route)
        {
            // The route must be both the row's command parameter after `"SettingsTab/"` and the
            // pushed page's class name, as with `"THCPage"`, since the wait compares the type
            // name.
            Phone.Tap(Phone.Find<BaseGridTemplate>(match: r => (string)r.TapCommandParam == "SettingsTab/" + route));
            Assert.True(Phone.WaitFor(() => Phone.CurrentPage.GetType().Name == route));
        }

        // Taps the back row ("< Settings") of a pushed page.
        static void Back()
        {
            // The back row is the first gesture-bearing `StackLayout` with a label reading exactly
            // `"Settings"`.
            Phone.Tap(Phone.Find<StackLayout>(match: s => s.GestureRecognizers.Any() && s.Children.OfType<Label>().Any(l => l.Text == "Settings")));
            Assert.True(Phone.WaitFor(() => Phone.CurrentPage is SettingsTabPage));
        }

        /// <summary>
        /// `root` limits the search to one row's subtree, which is needed where several rows carry
        /// the same `"+"`, `"-"`, `"Yes"` or `"Off"` button.
        /// </summary>
        static Button Btn(string text, Element root = null) => Phone.Find<Button>(root, b => b.Text == text);
        static void Tap(string text, Element root = null) => Phone.Tap(Btn(text, root));
        static void TapRow(string text) => Phone.Tap(Phone.Find<TickGridTemplate>(match: t => t.Text1 == text));
        /// <summary>
        /// A row counts as ticked when its tick label is visible.
        /// </summary>
        static bool Ticked(string text) => Phone.Find<TickGridTemplate>(match: t => t.Text1 == text).LabelVisible;
        /// <summary>
        /// Compares whole trimmed texts, so a short label like `"5 seconds"` does not match a
        /// longer sentence that contains it.
        /// </summary>
        static bool Shows(string text) => Phone.Texts().Any(t => t.Trim() == text);
        static bool Shown<T>() where T : VisualElement => Phone.IsShown(Phone.Find<T>());

        [Fact]
        public void FontSizeStepsAndResizesTheApp()
        {
            Phone.Start();
            // Step is 10 per tap: 100 becomes 110, shown as `"1.1"`.
            Settings.Fs = 100;
            Phone.TapTab("Settings");
            var fs = Phone.Find<FsXaml>();

            Tap("+", fs);

            Assert.Equal(110, Settings.Fs);
            Assert.Equal("1.1", fs.Text1);
            // The title size is the base 19 scaled by `Fs` / 100, so it is 20.9, compared to three
            // decimals.
            Assert.Equal(19f * 1.1f, (float)Application.Current.Resources["PageTitleFontSize"], 3);

            // The restart must read 110 back, both in the row and in the resources.
            StartOnSettings();
            Assert.Equal("1.1", Phone.Find<FsXaml>().Text1);
            Assert.Equal(19f * 1.1f, (float)Application.Current.Resources["PageTitleFontSize"], 3);
        }

        [Fact]
        public void ThemeAndItsVariantsSwitchColoursAndIconsAtOnce()
        {
            // With the system asking for light, `Automatic` resolves to the light look. Its
            // background is kept to compare against later.
            AppInfo.RequestedTheme = AppTheme.Light;
            Phone.Start();
            Settings.Thc = THC.Automatic;
            Settings.LM = LM.DayLight;
            Settings.DM = DM.Evening;
            Phone.TapTab("Settings");
            Open("THCPage");
            // The `DayLight` background, taken as the baseline.
            var light = Application.Current.Resources["PageBackgroundColor"];

            Tap("Dark Theme");
            Assert.Equal(THC.DarkMode, Settings.Thc);
            Assert.Equal("E", ((GButton)Btn("Dark Theme")).State);
            Assert.True(Shows("The application will use a dark theme."));
            // The theme change must take effect at once: the background and back icon switch
            // without a restart.
            Assert.NotEqual(light, Application.Current.Resources["PageBackgroundColor"]);
            Assert.EndsWith("chevron_Dark.svg", (string)Application.Current.Resources["BackIcon"]);
            Assert.True(Shows("Dark Theme - Active"));
            Assert.False(Shows("Light Theme - Active"));

            var evening = Application.Current.Resources["WordBackgroundColor"];
            // A dark variant changes the word background only within the dark theme, and its tick
            // moves from `Evening` to `Midnight`.
            TapRow("Midnight");
            Assert.Equal(DM.Midnight, Settings.DM);
            Assert.True(Ticked("Midnight"));
            Assert.False(Ticked("Evening"));
            Assert.NotEqual(evening, Application.Current.Resources["WordBackgroundColor"]);

            Tap("Light Theme");
            TapRow("Afternoon");
            Assert.Equal(LM.Afternoon, Settings.LM);
            Assert.True(Shows("Grey text on light grey; card words in black text on light grey."));
            // The `Afternoon` variant gives a background unlike the `DayLight` baseline, so
            // variants and not only themes set colours.
            Assert.NotEqual(light, Application.Current.Resources["PageBackgroundColor"]);
            Assert.EndsWith("chevron_Light.svg", (string)Application.Current.Resources["BackIcon"]);

            Back();
            Assert.Equal("Light Theme", Phone.Find<ThcXaml>().Text2);
            var afternoon = Application.Current.Resources["PageBackgroundColor"];
            // After a restart the same variant's background must come back.
            StartOnSettings();
            Assert.Equal("Light Theme", Phone.Find<ThcXaml>().Text2);
            Assert.Equal(afternoon, Application.Current.Resources["PageBackgroundColor"]);
        }

        [Fact]
        public void StatusInfoFlipsBothWaysAndTellsTheStatusBar()
        {
            Phone.Start();
            Settings.Sta = true;
            Phone.TapTab("Settings");
            var sta = Phone.Find<StaXaml>();

            // The button shows the current value. Tapping `"Yes"` turns `Sta` off, labels it
            // `"No"` with state `"D"` and hides the status bar.
            Tap("Yes", sta);
            Assert.False(Settings.Sta);
            Assert.Equal("No", sta.BtnText);
            Assert.Equal("D", sta.BtnState);
            Assert.False(Phone.StatusBarVisible);

            Tap("No", sta);
            Assert.True(Settings.Sta);
            Assert.Equal("Yes", sta.BtnText);
            Assert.Equal("E", sta.BtnState);
            Assert.True(Phone.StatusBarVisible);
        }

        [Fact]
        public void CardHeaderLabelsTurnOffStayOffAndTurnBackOn()
        {
            Phone.Start();
            Settings.Cid = Settings.Dif = Settings.Cif = Settings.Tif = true;
            Settings.Cod = false;
            Phone.TapTab("Settings");
            Open("COPage");
            var co = (Japanese.ViewModel.COPageViewModel)Phone.CurrentPage.BindingContext;
            // The label is read from the page's view model: `Cod` false shows as `"No"` with
            // `"D"`.
            Assert.Equal(("No", "D"), (co.CodBtnText, co.CodBtnState));

            Tap("Yes", Phone.Find<CidXaml>());
            Tap("Yes", Phone.Find<DifXaml>());
            Tap("Yes", Phone.Find<CifXaml>());
            Tap("Yes", Phone.Find<TifXaml>());

            Assert.False(Settings.Cid || Settings.Dif || Settings.Cif || Settings.Tif);
            // Every header row must now read `"No"`, and the Settings summary collapses them to
            // `"Hidden"`.
            Assert.All(Phone.FindAll<ButtonGridLabelWithIconTemplate>(), row => Assert.Equal("No", row.BtnText));
            Back();
            Assert.Equal("Hidden", Phone.Find<CardOptions>().Text2);

            StartOnSettings();
            Open("COPage");
            // After a restart every header row must still be off.
            Assert.All(Phone.FindAll<ButtonGridLabelWithIconTemplate>(), row => Assert.Equal("D", row.BtnState));

            Tap("No", Phone.Find<CidXaml>()); // and back: No to Yes
            Assert.True(Settings.Cid);
            Assert.Equal(("Yes", "E"), (Phone.Find<CidXaml>().BtnText, Phone.Find<CidXaml>().BtnState));
        }

        [Fact]
        public void CardLanguageIsChosenByPhraseLanguageThenLayout()
        {
            Phone.Start();
            Settings.Cfs = LANG.EnglishRomajiKanaKanji;
            Phone.TapTab("Settings");
            Open("CFSPage");

            // `"Kana"` picks the phrase language first and selects its default layout,
            // `KanaRomajiEnglish`. Only Kana layouts are then listed.
            Tap("Kana");
            Assert.Equal(LANG.KanaRomajiEnglish, Settings.Cfs);
            Assert.True(Ticked("Kana : Romaji English"));
            Assert.True(Shows("Kana : English"));
            Assert.False(Shows("English : Kana"));

            // A layout row then narrows the choice to `KanaEnglish`, and the tick moves to it.
            TapRow("Kana : English");
            Assert.Equal(LANG.KanaEnglish, Settings.Cfs);
            Assert.True(Ticked("Kana : English"));
            Assert.False(Ticked("Kana : Romaji English"));
            Assert.True(Shows(LANG.KanaEnglish.TextLongDescription()));
            Back();
            // The Language summary shows the layout as a short sample.
            Assert.Equal("あ : a", Phone.Find<ArrowGridTemplateWithIcon>(match: r => r.Text1 == "Language").Text2);

            StartOnSettings();
            Open("CFSPage");
            Assert.Equal("E", ((GButton)Btn("Kana")).State);
            Assert.True(Ticked("Kana : English"));
        }

        [Fact]
        public void PhraseAndMeaningTimesAreChosenByUnitThenAmount()
        {
            Phone.Start();
            Settings.Pti = PTI.Five;
            Settings.Ati = ATI.Five;
            Phone.TapTab("Settings");

            Open("PTIPage");
            // Switching the unit to `Minutes` selects its first amount, `PTI.Sixty` (1 minute),
            // and hides the seconds rows.
            Tap("Minutes");
            Assert.Equal(PTI.Sixty, Settings.Pti);
            Assert.True(Ticked("1 minute"));
            Assert.False(Shows("5 seconds"));
            TapRow("2 minutes");
            Assert.Equal(PTI.OneHundredTwenty, Settings.Pti);
            Assert.False(Ticked("1 minute"));
            Assert.True(Shows("The phrase will appear for two minutes."));
            Back();

            Open("ATIPage");
            TapRow("10 seconds");
            Assert.Equal(ATI.Ten, Settings.Ati);
            Assert.True(Ticked("10 seconds"));
            Assert.False(Ticked("5 seconds"));
            Back();
            // The summary joins both times into one sentence: two minutes for the phrase, then ten
            // seconds for the meaning.
            Assert.True(Shows("The phrase will appear for a total of two minutes. After that time the meaning will appear for ten seconds."));

            StartOnSettings();
            Assert.Equal("2 minutes", Phone.Find<PtiXaml>().Text2);
            Assert.Equal("10 seconds", Phone.Find<AtiXaml>().Text2);
        }

        [Fact]
        public void EnglishWordsShownStepWithinOneToFive()
        {
            Phone.Start();
            Settings.MaxT = 4;
            Phone.TapTab("Settings");
            var maxT = Phone.Find<MaxT>();

            // At the top bound of 5, the `"+"` button's text turns blank, and tapping the blank
            // button leaves 5.
            Tap("+", maxT);
            Assert.Equal(5, Settings.MaxT);
            Assert.Equal(" ", maxT.PText);
            Assert.True(Shows("When English text appears on the card it will be limited to show just 5 words."));
            // The blank button is found by its blank text and must leave the value unchanged.
            Tap(" ", maxT);
            Assert.Equal(5, Settings.MaxT);

            // Four steps down from 5 reach the lower bound of 1, where `"-"` turns blank. The
            // message then uses the singular "word".
            for (var i = 0; i < 4; i++)
                Tap("-", maxT);
            Assert.Equal(" ", maxT.MText);
            Tap(" ", maxT);
            Assert.Equal(1, Settings.MaxT);
            Assert.True(Shows("When English text appears on the card it will be limited to show just 1 word."));

            StartOnSettings();
            Assert.Equal("1", Phone.Find<MaxT>().Text1);
        }

        [Fact]
        public void SpeechTurnsOnWithItsRepeatCounts()
        {
            Phone.Start();
            Settings.Audp = Settings.Audm = false;
            Settings.Rp = Settings.Rm = 1;
            Phone.TapTab("Settings");
            Open("AUDPage");
            Assert.False(Shown<RpXaml>());

            // Turning phrase audio on reveals its repeat-count row, which stays hidden while audio
            // is off.
            Tap("Off", Phone.Find<AudpXaml>());
            Assert.True(Settings.Audp);
            Assert.Equal("On", Phone.Find<AudpXaml>().BtnText);
            Assert.True(Shown<RpXaml>());
            Tap("+", Phone.Find<RpXaml>());
            Assert.Equal(2, Settings.Rp);
            Assert.True(Shows("The audio will be played 2 times when the phrase appears"));

            Tap("Off", Phone.Find<AudmXaml>());
            Assert.True(Settings.Audm);
            Assert.True(Shown<RmXaml>());
            Assert.True(Shows("The audio will be played 1 time when the meaning appears"));
            Back();
            Assert.Equal("Phrase and Meaning", Phone.Find<AudXaml>().Text2);

            StartOnSettings();
            Open("AUDPage");
            // Turning meaning audio off hides its repeat row, while the phrase repeat count of 2
            // set before the restart remains.
            Tap("On", Phone.Find<AudmXaml>());
            Assert.False(Settings.Audm);
            Assert.False(Shown<RmXaml>());
            Assert.Equal("2", Phone.Find<RpXaml>().Text1);
        }

        [Fact]
        public void SpeechWithoutAJapaneseVoiceGivesItsAlert()
        {
            // Keeps a copy of the voices and removes every `"JP"` locale, so the app finds no
            // Japanese voice.
            var voices = TextToSpeech.Locales.ToList();
            TextToSpeech.Locales.RemoveAll(l => l.Country == "JP");
            try
            {
                Phone.Start();
                Settings.Audp = false;
                Phone.TapTab("Settings");
                var alerts = Phone.Alerts.Count;
                Open("AUDPage");

                Assert.Equal("Language Unavailable", Phone.Alerts.Skip(alerts).Single().Title);
                Tap("Off", Phone.Find<AudpXaml>());
                Assert.False(Settings.Audp);
            }
            finally
            {
                // The list is refilled in place from the copy, so later facts see the original
                // voices again.
                TextToSpeech.Locales.Clear();
                TextToSpeech.Locales.AddRange(voices);
            }
        }

        [Fact]
        public void CardOrderAndAdaptiveSelect()
        {
            Phone.Start();
            Settings.Co = CO.Random;
            Settings.Adp = false;
            Phone.TapTab("Settings");
            Open("CSPage");

            // The `"1, 2, 3"` button selects `CO.FirstToLast`, highlights itself and shows its
            // message.
            Tap("1, 2, 3");
            Assert.Equal(CO.FirstToLast, Settings.Co);
            Assert.Equal("E", ((GButton)Btn("1, 2, 3")).State);
            Assert.True(Shows("Cards are shown in 1,2,3 order."));

            // The adaptive button shows the current value, so tapping `"Off"` turns `Adp` on and
            // relabels the button `"On"`.
            Tap("Off");
            Assert.True(Settings.Adp);
            Assert.Equal("E", ((GButton)Btn("On")).State);
            Assert.StartsWith("As you turned on Adaptive Select", Phone.Texts().Last());
            Tap("On");
            Assert.False(Settings.Adp);
            // Turns `Adp` on again, so the restart below must find it on.
            Tap("Off");
            Back();
            Assert.Equal("1, 2, 3", Phone.Find<CardSelection>().Text2);

            StartOnSettings();
            Open("CSPage");
            Assert.Equal("E", ((GButton)Btn("1, 2, 3")).State);
            Assert.Equal("E", ((GButton)Btn("On")).State);
        }

        [Fact]
        public void PointButtonsAndThreshold()
        {
            Phone.Start();
            Settings.Btns = BTN.Two;
            Settings.BBtn = 2;
            Settings.Pts = 9;
            Phone.TapTab("Settings");
            Open("BUTPage");

            // Choosing three buttons shows three point rows: left, center and right.
            Tap("3");
            Assert.Equal(BTN.Three, Settings.Btns);
            Assert.True(Shows("Three buttons will appear on every card. Set the points for each button below:"));
            var rows = Phone.FindAll<ButtonSwitchOneLabelTemplate>(match: r => Phone.IsShown(r));
            Assert.Equal(new[] { "Left Button", "Center Button", "Right Button" }, rows.Select(r => r.Title));
            // `rows[1]` is the center button's row, whose points are held in `BBtn` and step from
            // 2 to 3.
            Tap("+", rows[1]);
            Assert.Equal(3, Settings.BBtn);
            Assert.Equal("3 pts", rows[1].Text1);
            Back();
            Assert.Equal("Three", Phone.Find<ButXaml>().Text2);

            Open("THRPage");
            // `Pts` steps from 9 to 10. The blank button then leaves it at 10, the top bound shown
            // here.
            Tap("+");
            Assert.Equal(10, Settings.Pts);
            Assert.True(Shows("After a card has 10 points it will be temporarily removed from view."));
            Tap(" ");
            Assert.Equal(10, Settings.Pts);
            Back();
            Assert.Equal("10 pts", Phone.Find<ThrXaml>().Text2);

            StartOnSettings();
            Assert.Equal("Three", Phone.Find<ButXaml>().Text2);
            Assert.Equal("10 pts", Phone.Find<ThrXaml>().Text2);
        }

        [Fact]
        public void PointDecayScopeAndIntervalWithTheirMessages()
        {
            Phone.Start();
            Settings.Prm = PRM.All;
            Settings.Prt = PRT.TwentyMins;
            Settings.Pts = 5;
            Phone.TapTab("Settings");
            Open("DCPPage");

            // `Random` scope changes both the scope message and the interval message that closes
            // the page.
            Tap("Random");
            Assert.Equal(PRM.Random, Settings.Prm);
            Assert.True(Shows("One point will be deducted from a randomly selected card in the deck that has more than one point"));
            Assert.StartsWith("Every twenty minutes, a random card", Phone.Texts().Last());

            // Switching the unit to `Hours` selects its first amount, `OneHour`, and hides the
            // minute rows.
            Tap("Hours");
            Assert.Equal(PRT.OneHour, Settings.Prt);
            Assert.True(Ticked("1 hour"));
            Assert.False(Shows("20 minutes"));
            Assert.StartsWith("Every one hour, a random card", Phone.Texts().Last());

            // `"Never"` is listed under the `Seconds` unit, so that unit is picked before the row.
            Tap("Seconds");
            TapRow("Never");
            Assert.Equal(PRT.Never, Settings.Prt);
            Assert.StartsWith("Cards with more than one point will not have their score reduced.", Phone.Texts().Last());
            Back();
            Assert.Equal("Random, Never", Phone.Find<DcpXaml>().Text2);

            StartOnSettings();
            Assert.Equal("Random, Never", Phone.Find<DcpXaml>().Text2);
        }

        [Fact]
        public void FontSizeStopsAtItsBounds()
        {
            Phone.Start();
            Settings.Fs = 140;
            Phone.TapTab("Settings");
            var fs = Phone.Find<FsXaml>();

            // 140 plus one step gives 150, the top bound: `"+"` turns blank and tapping it keeps
            // 150.
            Tap("+", fs);
            Assert.Equal(" ", fs.PText);
            Tap(" ", fs);
            Assert.Equal(150, Settings.Fs);

            // Seven steps of 10 go from 150 down to 80, the lower bound, shown as `"0.8"`.
            for (var i = 0; i < 7; i++)
                Tap("-", fs);
            Assert.Equal(" ", fs.MText);
            Tap(" ", fs);
            Assert.Equal(80, Settings.Fs);
            Assert.Equal("0.8", fs.Text1);
        }

        [Fact]
        public void RepeatCountsStopAtFive()
        {
            Phone.Start();
            Settings.Audp = true;
            Settings.Rp = 4;
            Phone.TapTab("Settings");
            Open("AUDPage");
            var rp = Phone.Find<RpXaml>();

            Tap("+", rp);
            // The blank tap at the bound must not push `Rp` past 5.
            Tap(" ", rp);
            Assert.Equal(5, Settings.Rp);
            Assert.Equal("5", rp.Text1);
            Assert.Equal(" ", rp.PText);
        }
    }
}
