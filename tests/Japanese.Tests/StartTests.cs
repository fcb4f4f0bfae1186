/*
 * Checks that starting the app on a new install, whose data folder TestRun sets before any test,
 * writes japanese.db3 there, fills it with phrases, categories and card sets, and opens the Shell
 * on its Home tab.
 */
using System.IO;
using System.Linq;
using Platform;
using Xamarin.Forms;
using Xunit;

namespace Japanese.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsOnAFreshPhoneWithTheBundledDataAndTheHomeTab()
        {
            var app = Phone.Start();

            Assert.Same(app, Application.Current);
            Assert.True(File.Exists(Path.Combine(TestRun.DataDir, "japanese.db3")));

            // db2 was filled from the bundled source database
            var counts = App.DB.GetPhraseCounts();
            // Only non-zero counts are asserted, so the test holds whatever the bundled data
            // contains.
            Assert.True(counts.All > 0);
            Assert.True(counts.JLPT5 > 0);
            Assert.True(App.DB.GetAllCategoryGroupsCount() > 0);
            Assert.True(App.DB.GetAllCategoriesCount() > 0);
            var cardSets = App.DB.GetCardSetWithWordCount();
            Assert.NotEmpty(cardSets);
            Assert.All(cardSets, set => Assert.True(set.TotalWordCount > 0));

            // the Shell shows its five tabs, on Home
            var shell = Assert.IsAssignableFrom<Shell>(app.MainPage);
            Assert.Equal(new[] { "Home", "Cards", "Deck", "Help", "Settings" }, shell.CurrentItem.Items.Select(tab => tab.Title));
            Assert.IsType<HomeTabPage>(Phone.CurrentPage);
            // StartsWith lets the rest of the Screen() text vary; the bracketed name is the
            // selected tab.
            Assert.StartsWith("Tabs: [Home] | Cards | Deck | Help | Settings", Phone.Screen());
        }
    }
}
