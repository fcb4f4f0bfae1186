/*
 * Drives the app's Home tab and the pages its rows open through the simulated `Phone`, as xUnit
 * facts. Each fact starts the app with `StartHome`, then checks `Settings`, `App.DB` rows, the
 * application resources and the on-screen texts against what the taps should have done.
 * `Settings`, the database and static fakes such as `Connectivity`, `DeviceInfo` and
 * `CrossLatestVersion` are shared by every fact and persist across restarts. So facts that change
 * them put them back at the end or in `finally` blocks.
 */
using System;
using System.IO;
using System.Linq;
using FFImageLoading.Svg.Forms;
using Japanese.Enums;
using Japanese.Helpers;
using Japanese.Templates;
using Platform;
using Plugin.LatestVersion;
using Plugin.StoreReview;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Japanese.Tests
{
    public class HomeTests
    {
        // A start on the Home tab, with the settings the Home tab's jobs read set to a known state.
        static void StartHome(MO mode = MO.Learn, THC theme = THC.Automatic)
        {
            // A run's first fact finds no app yet, so one start comes first. The settings below
            // are written between the two starts so that the second start runs with them.
            if (Application.Current == null)
                Phone.Start();
            Settings.Mode = mode;
            Settings.Cc = CC.JLPT5;
            Settings.Thc = theme;
            Phone.Start();
            Assert.IsType<HomeTabPage>(Phone.CurrentPage);
        }

        // Taps the Home row with this text and waits for the page it opens.
        static T OpenRow<T>(string text) where T : Page
        {
            // Takes the first row whose `Text1` equals the text. `WaitFor` polls until the pushed
            // page is the expected type, and on a timeout the screen dump becomes the failure
            // message.
            Phone.Tap(Phone.Find<ArrowGridTemplateWithIcon>(match: r => r.Text1 == text));
            Assert.True(Phone.WaitFor(() => Phone.CurrentPage is T), Phone.Screen());
            return (T)Phone.CurrentPage;
        }

        static Button Btn(string text) => Phone.Find<Button>(match: b => b.Text == text);

        /// <summary>
        /// Matches on a substring, so a message can be checked by any fragment of its sentence.
        /// </summary>
        static bool Shows(string text) => Phone.Texts().Any(t => t.Contains(text));

        [Fact]
        public void StartSetsThemeCountsLaunchesAndQueuesTheStartLog()
        {
            // The first start only makes sure an app exists. `DM` is set before the dark start,
            // because the dark resources checked below depend on it.
            StartHome();
            Settings.DM = DM.Evening;
            var trk1 = Settings.Trk1;
            var trk2 = Settings.Trk2;
            try
            {
                // Each start must raise both `Trk1` and `Trk2` by exactly one. For example, counts
                // of 5 and 3 must read 6 and 4 afterwards.
                StartHome(theme: THC.DarkMode);
                Assert.Equal(trk1 + 1, Settings.Trk1);
                Assert.Equal(trk2 + 1, Settings.Trk2);
                var res = Application.Current.Resources;
                // With `DarkMode` and `DM.Evening`, the page background must be `App.grey00` and
                // the home icons must be the `_Dark` set.
                Assert.Equal(App.grey00, res["PageBackgroundColor"]);
                Assert.Equal("resource://Japanese.Resources.1_Dark.svg", res["HomePageIcon1"]);
                Assert.Equal("Roboto-Regular.ttf#Roboto-Regular", res["DefaultFont"]);
                // The title size scales with `Fs` as a percentage. `Fs` = 100 gives 19, and `Fs` =
                // 110 gives 20.9.
                Assert.Equal(19f * Settings.Fs / 100f, res["PageTitleFontSize"]);
                Assert.True(App.phraseCounts.All > 0);

                // offline: the start log waits in db2
                var row = App.DB.GetCosmosLimit10().First();
                // Relies on the first queued row being the start log from the start just made. Its
                // launch count, phrase count and DB date must match the current settings.
                Assert.Equal(typeof(StartLog).FullName, row.SerializedType);
                var log = Newtonsoft.Json.JsonConvert.DeserializeObject<StartLog>(row.SerializedItem);
                Assert.Equal(Settings.Trk1, log.Launches);
                Assert.Equal(App.phraseCounts.All, log.Phrases);
                Assert.Equal(Settings.DbDateNow, log.DbDate);
            }
            finally { Settings.Thc = THC.Automatic; }
        }

        [Fact]
        public void FirstLaunchEverTogglesCardSet171()
        {
            StartHome();
            // Untoggles set 171 and deletes the version-tracking file, so the next start looks
            // like the app's first launch ever.
            App.DB.UpdateCardSetIsToggled(false, 171);
            File.Delete(Path.Combine(TestRun.DataDir, "versiontracking.txt"));

            StartHome();

            // The first-launch start must turn set 171 back on.
            Assert.True(App.DB.GetCardSetWithWordCount().Single(s => s.Id == 171).IsToggled);
        }

        [Fact]
        public void NewVersionRestartsTrk2AndRev()
        {
            StartHome();
            Settings.Trk2 = 7;
            Settings.Rev = REV.Yes;
            var trk1 = Settings.Trk1;
            // A version string made unique with a `Guid` is one the app has never tracked, so this
            // start counts as a new version. The `finally` restores `"1.0"` even if the start
            // throws.
            VersionTracking.CurrentVersion = "9." + Guid.NewGuid().ToString("N");
            try
            {
                StartHome();
            }
            finally { VersionTracking.CurrentVersion = "1.0"; }

            // A new version resets `Trk2` to 0 and `Rev` to `No`, while `Trk1` keeps counting from
            // its old value.
            Assert.Equal(0, Settings.Trk2);
            Assert.Equal(REV.No, Settings.Rev);
            Assert.Equal(trk1 + 1, Settings.Trk1);
        }

        [Fact]
        public void RepeatStartWithTheSameDbSecsKeepsUserState()
        {
            StartHome();
            // Changes a set toggle, a phrase's points and hidden flag, and `Pts`, to prove that a
            // start with unchanged `DbSecsNow` leaves user data alone.
            App.DB.UpdateCardSetIsToggled(true, 172);
            var phrase = App.DB.GetSelectedPhrases().First();
            App.DB.SetPoints(phrase.PhraseId, 4);
            App.DB.UpdatePhrase(PHRASE.H, true, phrase.PhraseId);
            Settings.Pts = 7;
            var dbSecs = Settings.DbSecsNow;

            StartHome();

            Assert.Equal(dbSecs, Settings.DbSecsNow);
            var again = App.DB.GetSelectedPhrases().Single(p => p.PhraseId == phrase.PhraseId);
            Assert.Equal(4, again.Points);
            Assert.True(again.Hidden);
            Assert.True(App.DB.GetCardSetWithWordCount().Single(s => s.Id == 172).IsToggled);
            Assert.Equal(7, Settings.Pts);
            // These changes are undone because the database outlives this fact.
            App.DB.UpdatePhrase(PHRASE.H, false, phrase.PhraseId);
            App.DB.UpdateCardSetIsToggled(false, 172);
        }

        [Fact]
        public void OnlineLaunch20OnAPhysicalDeviceChecksTheStoreForANewVersion()
        {
            StartHome();
            Connectivity.NetworkAccess = NetworkAccess.Internet;
            // Internet access and `UsingLatestVersion` = `false` are the conditions for a store
            // check. The counters are read first, so only this fact's checks and store opens are
            // counted.
            CrossLatestVersion.Current.UsingLatestVersion = false;
            var checks = CrossLatestVersion.Current.CheckCount;
            var opens = CrossLatestVersion.Current.OpenAppInStoreCount;
            try
            {
                // a virtual device is not checked
                Settings.Trk2 = 19;
                // `Trk2` = 19 becomes 20 on this start, the launch at which a check is due. On a
                // virtual device the check count must stay the same.
                StartHome();
                Assert.Equal(checks, CrossLatestVersion.Current.CheckCount);

                DeviceInfo.DeviceType = DeviceType.Physical;
                Settings.Trk2 = 19;
                // The queued `true` answers the "New Version" alert, so the app goes on to open
                // the store.
                Phone.QueueAnswer(true);
                StartHome();
                // The store open is polled with `WaitFor` rather than checked right after the
                // start.
                Assert.True(Phone.WaitFor(() => CrossLatestVersion.Current.OpenAppInStoreCount == opens + 1));
                Assert.Equal(checks + 1, CrossLatestVersion.Current.CheckCount);
                Assert.Equal("New Version", Phone.Alerts.Last().Title);
            }
            finally
            {
                // The fakes are static, so the network, device type and version flag changed here
                // are set back for later facts.
                Connectivity.NetworkAccess = NetworkAccess.None;
                DeviceInfo.DeviceType = DeviceType.Virtual;
                CrossLatestVersion.Current.UsingLatestVersion = true;
            }
        }

        [Fact]
        public void StudyModeButtonsSwitchModeHighlightAndMessage()
        {
            // Starts in `Practice` with `Adp` on, to see which mode taps keep `Adp` and which turn
            // it off.
            StartHome(MO.Practice);
            Settings.Adp = true;

            Phone.Tap(Btn("Learn"));
            Assert.Equal(MO.Learn, Settings.Mode);
            Assert.Equal("E", ((GButton)Btn("Learn")).State);
            Assert.Equal("D", ((GButton)Btn("Practice")).State);
            Assert.True(Shows("first learning the phrases"));
            Assert.True(Settings.Adp);

            Phone.Tap(Btn("Quiz"));
            Assert.Equal(MO.Quiz, Settings.Mode);
            Assert.Equal("E", ((GButton)Btn("Quiz")).State);
            Assert.True(Shows("self marked test"));
            Assert.False(Settings.Adp);

            // Counting alerts first lets `Skip(alerts).Single()` prove that the Anki tap raised
            // exactly one alert.
            var alerts = Phone.Alerts.Count;
            Phone.Tap(Btn("Anki"));
            Assert.Equal("Anki Mode", Phone.Alerts.Skip(alerts).Single().Title);
            // Anki is not a mode of its own: the tap leaves `Mode` at `Practice`, highlights
            // `Practice` and shows `Anki` as `"D"`.
            Assert.Equal(MO.Practice, Settings.Mode);
            Assert.Equal("E", ((GButton)Btn("Practice")).State);
            Assert.Equal("D", ((GButton)Btn("Anki")).State);
            Assert.True(Shows("help you memorize"));
        }

        [Fact]
        public void AModeTapWithTheHiddenChoiceFallsBackToJlpt5WithNothingSelected()
        {
            StartHome();
            App.DB.UpdateCardSetIsToggled(true, 171);
            // `CC.H` is the choice the fact's name calls hidden. `selectedPhrases` is filled as a
            // running session would hold it, so the fallback must also empty that deck.
            Settings.Cc = CC.H;
            App.selectedPhrases = App.DB.GetSelectedPhrases(); // the deck as a session holds it

            // Any mode tap under that choice must reset `Cc` to `JLPT5`, untoggle every set and
            // leave no phrase selected.
            Phone.Tap(Btn("Practice"));

            Assert.Equal(CC.JLPT5, Settings.Cc);
            Assert.DoesNotContain(App.DB.GetCardSetWithWordCount(), s => s.IsToggled);
            Assert.Empty(App.DB.GetSelectedPhrases());
            Phone.TapTab("Cards");
            var cards = ((Japanese.Views.CardsTab.CardsTabPage)Phone.CurrentPage).vm;
            // The Cards view model loads while busy, so the deck count is read only after `IsBusy`
            // clears.
            Assert.True(Phone.WaitFor(() => !cards.IsBusy));
            Assert.True(Shows("Current Deck: 0 cards"), Phone.Screen());
        }

        [Fact]
        public void ActiveDaysTickTheDaysWithViewHistory()
        {
            StartHome();
            // Adds today's view history, and the second start makes the `ActiveDays` strip read
            // it.
            App.DB.AddViewHistory();
            StartHome();

            // Turns each `YYMMDD` row into a date, with the first two digits as years after 2000,
            // then takes the first three letters of the weekday name to match the strip's labels.
            var active = App.DB.GetViewHistory(TIME2.Week.FromDate())
                .Select(v => new DateTime(2000 + int.Parse(v.YYMMDD.Substring(0, 2)), int.Parse(v.YYMMDD.Substring(2, 2)), int.Parse(v.YYMMDD.Substring(4, 2))).DayOfWeek.ToString().Substring(0, 3))
                .ToList();
            Assert.Contains(DateTime.Now.DayOfWeek.ToString().Substring(0, 3), active);
            var days = Phone.Find<Japanese.Views.HomeTab.Xaml.ActiveDays>();
            var icons = Phone.FindAll<SvgCachedImage>(days);
            var labels = Phone.FindAll<GridLabelInfo>(days);
            Assert.Equal(7, icons.Count);
            // Icon `i` is paired with label `i` by position. A day with history must show the
            // checked icon, and any other day the unchecked one, in the light set that the
            // automatic theme gives here.
            for (var i = 0; i < 7; i++)
            {
                var day = labels[i].Text.Substring(0, 3);
                var expected = active.Contains(day) ? "checked_Light.svg" : "uncheck_Light.svg";
                Assert.EndsWith(expected, (string)icons[i].Source);
            }
        }

        [Fact]
        public void ScreenTimeShowsMinutesPerModeForWeekMonthAndYear()
        {
            StartHome(MO.Practice);
            Settings.Sh = TIME2.Week;
            // Adds 150 seconds of Practice screen time. The expected value is the day's whole
            // Practice total, which can hold more than these 150 seconds.
            App.DB.AddScreenHistory(150);
            var seconds = App.DB.GetScreenHistory(TIME2.Week.FromDate()).First().Practice;
            // Rounds halves up to whole minutes. A total of exactly 150 s is 2.5 minutes and shows
            // as 3.
            var minutes = (int)Math.Round(seconds / 60d, MidpointRounding.AwayFromZero);

            OpenRow<SHPage>("Screen Time");
            Assert.True(Shows("Last 7 days"));
            // Today's row is keyed by its `"dd MMM"` label, and `Column2` carries Practice
            // minutes.
            var row = Phone.Find<ViewGridTemplate>(match: r => r.Column0 == DateTime.Now.ToString("dd MMM"));
            Assert.Equal(minutes.ToString(), row.Column2);

            Phone.Tap(Btn("Year"));
            Assert.Equal(TIME2.Year, Settings.Sh);
            Assert.True(Shows("Last year"));
            // Year rows are keyed by `"MMM yyyy"` instead of by day.
            Assert.Contains(Phone.FindAll<ViewGridTemplate>(), r => r.Column0 == DateTime.Now.ToString("MMM yyyy"));

            Phone.Tap(Btn("Month"));
            Assert.True(Shows("Last month"));
            Assert.Equal("E", ((GButton)Btn("Month")).State);
        }

        [Fact]
        public void CardViewsShowTheViewHistoryRows()
        {
            StartHome(MO.Quiz);
            Settings.Vh = TIME2.Month;
            App.DB.AddViewHistory();
            // Takes the first week row as today's row, just added.
            var today = App.DB.GetViewHistory(TIME2.Week.FromDate()).First();

            OpenRow<VHPage>("Card Views");
            Assert.True(Shows("Last month"));
            var row = Phone.Find<ViewGridTemplate>(match: r => r.Column0 == DateTime.Now.ToString("dd MMM"));
            // `Column1` holds Learn views and `Column3` holds Quiz views.
            Assert.Equal(today.Learn.ToString(), row.Column1);
            Assert.Equal(today.Quiz.ToString(), row.Column3);

            Phone.Tap(Btn("Week"));
            Assert.Equal(TIME2.Week, Settings.Vh);
            Assert.True(Shows("Last 7 days"));
        }

        [Fact]
        public void QuizResultsListRowsAndDeleteAsksFirst()
        {
            StartHome(MO.Quiz);
            Settings.Qh = TIME4.Year;
            // A random id keeps this fact's rows apart from quiz rows left in the database by
            // other runs.
            var id = new Random().Next(100000, 900000);
            App.DB.AddQuizHistory(id, 0, 0);
            // The second add with the same id must leave a single row showing its later values: 3
            // of 4 cards, shown as 75%.
            App.DB.AddQuizHistory(id, 3, 4);
            App.DB.AddQuizHistory(id + 1, 1, 2);
            var deck = Deck.GetTitle();

            OpenRow<QHPage>("Quiz Results");
            // `Day` narrows the list to the last 24 hours, where the quizzes just added appear.
            Phone.Tap(Btn("Day"));
            Assert.Equal(TIME4.Day, Settings.Qh);
            Assert.True(Shows("Last 24 hours"));
            QuizGridTemplate Row() => Phone.FindAll<QuizGridTemplate>(match: r => r.Column1 == id.ToString()).SingleOrDefault();
            var row = Row();
            Assert.Equal(new[] { DateTime.Now.ToString("dd MMM"), deck, "3", "4", "75%" }, new[] { row.Column0, row.Column2, row.Column3, row.Column4, row.Column5 });

            // a quiz of ten days ago shows under Month, not under Week
            var old = DateTimeOffset.UtcNow.AddDays(-10);
            // The row is inserted with SQL because the add method stamps the current time. Here
            // `UtcNow` is set ten days back in Unix seconds.
            using (var db = DependencyService.Get<ISQLiteDB2>().GetConnection())
                db.Execute("INSERT INTO QuizHistory (QuizId, Cards, Score, UtcNow, Viewed, Deck) VALUES (?, 2, 1, ?, 2, ?)", id + 2, old.ToUnixTimeSeconds(), deck);
            // The old row is recognised by its id together with its local `"dd MMM"` date.
            bool ShowsOld() => Phone.FindAll<QuizGridTemplate>().Any(r => r.Column1 == (id + 2).ToString() && r.Column0 == old.LocalDateTime.ToString("dd MMM"));
            Phone.Tap(Btn("Week"));
            Assert.False(ShowsOld());
            Phone.Tap(Btn("Month"));
            Assert.True(ShowsOld());
            Phone.Tap(Btn("Day"));
            // The inserted row is removed again, so it is not left behind in the database.
            App.DB.DeleteQuizHistory(id + 2);

            // The queued `false` declines the `"Delete Quiz"` prompt, so both the row on screen
            // and the database row must remain.
            Phone.QueueAnswer(false);
            Phone.Tap(Phone.Find<Button>(row));
            Assert.Equal("Delete Quiz", Phone.Alerts.Last().Title);
            Assert.NotNull(Row());
            Assert.Contains(App.DB.GetQuizHistory(0), q => q.QuizId == id);

            Phone.QueueAnswer(true);
            // With `true` queued, the row leaves both the page and the database.
            Phone.Tap(Phone.Find<Button>(Row()));
            Assert.Null(Row());
            Assert.DoesNotContain(App.DB.GetQuizHistory(0), q => q.QuizId == id);
        }

        [Fact]
        public void FeedbackChecksTheEmailAndQueuesTheMessage()
        {
            StartHome();
            OpenRow<FBPage>("Talk to us");
            var submit = Phone.Find<GBWButton>();
            Assert.Equal("Submit Suggestion", submit.Text);
            // Submit stays disabled while the message is empty.
            Assert.False(submit.IsEnabled);

            Phone.Tap(Btn("Questions"));
            Assert.True(Shows("Your Question"));
            Assert.Equal("Submit Question", submit.Text);
            var inputs = Phone.FindAll<InputView>();
            // Under `Questions`, a message alone still leaves Submit disabled. Under `Issues` the
            // email is marked optional.
            Phone.Run(() => inputs[2].Text = "Why?");
            Assert.False(submit.IsEnabled);
            Phone.Run(() => inputs[2].Text = "");
            Phone.Tap(Btn("Issues"));
            Assert.True(Shows("Your Issue"));
            Assert.True(Shows("Email (Optional)"));

            Phone.Run(() =>
            {
                inputs[0].Text = "Ann";
                inputs[1].Text = "ann@@example";
            });
            // A name and an email without a message keep Submit off.
            Assert.False(submit.IsEnabled);
            Phone.Run(() => inputs[2].Text = "The deck stops");
            // Adding the message enables Submit even though the email is malformed. The email is
            // checked only when Submit is tapped.
            Assert.True(submit.IsEnabled);
            Phone.Tap(submit);
            // A bad email raises `"Invalid Email"` and keeps the typed message.
            Assert.Equal("Invalid Email", Phone.Alerts.Last().Title);
            Assert.Equal("The deck stops", inputs[2].Text);

            Phone.Run(() => inputs[1].Text = "ann@example.com");
            Phone.Tap(submit);
            Assert.True(Phone.WaitFor(() => Phone.Alerts.Last().Title == "Issue Accepted"));
            // Acceptance clears all three fields and disables Submit again.
            Assert.All(inputs, i => Assert.Equal("", i.Text));
            Assert.False(submit.IsEnabled);
            var row = App.DB.GetCosmosLimit10().First();
            Assert.Equal(typeof(FeedbackLog).FullName, row.SerializedType);
            var log = Newtonsoft.Json.JsonConvert.DeserializeObject<FeedbackLog>(row.SerializedItem);
            // The queued feedback row carries the name, email, message and `FB.Issues` as an int.
            Assert.Equal(("Ann", "ann@example.com", "The deck stops", (int)FB.Issues), (log.Name, log.Email, log.Message, log.FbType));
        }

        [Fact]
        public void ReviewRowOpensTheStoreReviewPageWithoutAPrompt()
        {
            StartHome();
            var opens = CrossStoreReview.Current.OpenCount;
            var alerts = Phone.Alerts.Count;

            // The Review row opens the store review page straight away: the open count rises by
            // one and no alert is raised.
            Phone.Tap(Phone.Find<ArrowGridTemplateWithIcon>(match: r => r.Text1 == "Review App"));

            Assert.True(Phone.WaitFor(() => CrossStoreReview.Current.OpenCount == opens + 1));
            Assert.Equal("ANDROID_PACKAGE_NAME", CrossStoreReview.Current.LastAppId);
            Assert.Equal(alerts, Phone.Alerts.Count);
        }
    }
}
