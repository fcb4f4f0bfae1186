/*
 * Sets up the app's Shell. Once the XAML is loaded, the constructor registers relative routes for
 * the detail pages under each tab and subscribes to the Navigating event. When the user switches
 * tab sections while a quiz is running, the handler cancels that switch and shows an alert
 * explaining how to end the quiz. Routes are registered once, when the shell is built.
 */
using Japanese.Enums;
using Japanese.Views.CardsTab.Category;
using Japanese.Views.CardsTab.Cards;
using Japanese.Views.Help;
using Japanese.Views.HelpTab.Pages;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Japanese.Views
{
    
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AppShell : Shell
    {
        List<string> ListOfTabs = new List<string> { 
            "Home", 
            "Help", 
            "Settings", 
            "Cards", 
            "Deck" 
        };

        public AppShell()
        {
			InitializeComponent();

            // Every shell navigation, including taps on tabs, now passes through
            // AppShell_Navigating.
            Navigating += AppShell_Navigating;

			// These Home routes are written as literal strings, so a navigation must use exactly
			// the same text, for example "HomeTab/QHPage".
			Routing.RegisterRoute("HomeTab/QHPage", typeof(QHPage));
			Routing.RegisterRoute("HomeTab/VHPage", typeof(VHPage));
			Routing.RegisterRoute("HomeTab/SHPage", typeof(SHPage));
			Routing.RegisterRoute("HomeTab/FBPage", typeof(FBPage));

			// nameof yields only the simple type name, so this route is "SettingsTab/ATIPage", and
			// renaming the class changes the route with it.
			Routing.RegisterRoute($"SettingsTab/{nameof(ATIPage)}",  typeof(ATIPage));
			Routing.RegisterRoute($"SettingsTab/{nameof(AUDPage)}",  typeof(AUDPage)); 
			Routing.RegisterRoute($"SettingsTab/{nameof(CFSPage)}",  typeof(CFSPage)); 
			Routing.RegisterRoute($"SettingsTab/{nameof(COPage)}",   typeof(COPage)); 
			Routing.RegisterRoute($"SettingsTab/{nameof(CSPage)}",   typeof(CSPage));
			Routing.RegisterRoute($"SettingsTab/{nameof(DCPPage)}",  typeof(DCPPage));
			Routing.RegisterRoute($"SettingsTab/{nameof(BUTPage)}",  typeof(BUTPage));
			Routing.RegisterRoute($"SettingsTab/{nameof(THRPage)}",  typeof(THRPage));
			Routing.RegisterRoute($"SettingsTab/{nameof(PTIPage)}",  typeof(PTIPage));
            Routing.RegisterRoute($"SettingsTab/{nameof(THCPage)}",  typeof(THCPage));
          
            // nameof(CardsTab) gives the last namespace segment, "CardsTab", so the route becomes
            // "CardsTab/CategoriesPage".
            Routing.RegisterRoute($"{nameof(CardsTab)}/{nameof(CategoriesPage)}", typeof(Japanese.Views.CardsTab.Category.CategoriesPage));
            Routing.RegisterRoute($"{nameof(CardsTab)}/{nameof(CardListPage)}",   typeof(Japanese.Views.CardsTab.Cards.CardListPage));

            Routing.RegisterRoute($"{nameof(HelpTab)}/{nameof(IntroductionPage)}",typeof(Japanese.Views.HelpTab.Pages.IntroductionPage));
            // Some Help routes use suffixes that differ from the class name. For example,
            // "HelpTab/Concept" opens ConceptPage and "HelpTab/PPPage" opens Privacy, so callers
            // must use the route text rather than the class name.
            Routing.RegisterRoute($"{nameof(HelpTab)}/Concept",                   typeof(Japanese.Views.HelpTab.Pages.ConceptPage));
            Routing.RegisterRoute($"{nameof(HelpTab)}/{nameof(Points)}",          typeof(Japanese.Views.HelpTab.Pages.Points));
            Routing.RegisterRoute($"{nameof(HelpTab)}/{nameof(HomePage)}",        typeof(Japanese.Views.HelpTab.Pages.HomePage));
            Routing.RegisterRoute($"{nameof(HelpTab)}/{nameof(SettingsPage)}",    typeof(Japanese.Views.HelpTab.Pages.SettingsPage));
            Routing.RegisterRoute($"{nameof(HelpTab)}/{nameof(CardsPage)}",       typeof(Japanese.Views.HelpTab.Pages.CardsPage));
            Routing.RegisterRoute($"{nameof(HelpTab)}/{nameof(DeckPage)}",        typeof(Japanese.Views.HelpTab.Pages.DeckPage));
            Routing.RegisterRoute($"{nameof(HelpTab)}/DownloadAudio",   typeof(Japanese.Views.HelpTab.Pages.DownloadAudioPage));
            Routing.RegisterRoute($"{nameof(HelpTab)}/DictionaryPage",         typeof(Japanese.Views.HelpTab.Pages.Dictionary));
            Routing.RegisterRoute($"{nameof(HelpTab)}/DetailsPage",        typeof(Japanese.Views.HelpTab.Pages.Details.DetailsPage));
            Routing.RegisterRoute($"{nameof(HelpTab)}/PerfPage",           typeof(Japanese.Views.HelpTab.Pages.Performance.PerfPage));
            Routing.RegisterRoute($"{nameof(HelpTab)}/ResourcesPage",      typeof(Japanese.Views.HelpTab.Pages.ResourcesPage));
            Routing.RegisterRoute($"{nameof(HelpTab)}/PPPage",            typeof(Japanese.Views.HelpTab.Pages.Privacy));
            Routing.RegisterRoute($"{nameof(HelpTab)}/TCPage",              typeof(Japanese.Views.HelpTab.Pages.Terms));
        }

        /// <summary>
        /// async void is required for an event handler here. Anything after the first await runs
        /// only after the shell has already acted on the event.
        /// </summary>
        async void AppShell_Navigating(object sender, ShellNavigatingEventArgs e)
        {
            // Only tab-section changes are checked, so pushes and pops inside a tab are not
            // blocked. All three conditions must hold before a navigation is cancelled.
            if (e.Source == ShellNavigationSource.ShellSectionChanged && Settings.Mode.IsQuiz() && App.showCard.Running())
            {
                // Cancel is called before the await so it takes effect while the shell is still
                // processing the navigation.
                e.Cancel();

                await DisplayAlert(
                    "Quiz",
                    "\nIf you want to end a quiz then click the ▢ icon inside the word frame\n",
                    "OK"
                );
            }
        }
    }
}
