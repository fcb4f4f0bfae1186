/*
 * Drives the cards tab. It turns the CC and CCS enums into bindable option arrays and loads the
 * selected phrases, card sets and phrase counts into static caches on App. It then exposes
 * headers, card-set lists and visibility flags for the page to bind to. Source and option buttons
 * go through SourceButton, which passes the tapped text to SetState, clears the caches and the DB
 * selection, then reloads through LoadData. SelectCardSet toggles one set in the DB and resets the
 * deck. Setting an App cache to null forces the next load to requery App.DB; exceptions are
 * reported through Helper.RegisterCrash and not rethrown.
 */
using Japanese.Enums;
using Japanese.Helpers;
using MvvmHelpers;
using MvvmHelpers.Commands;
using MvvmHelpers.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Japanese.Views.CardsTab.ViewModel
{
    public class CardsTabViewModel : BaseViewModel
    {
        /// <summary>
        /// Option rows bound to the CC buttons; each Id is the enum's integer value and each Name
        /// is its Text().
        /// </summary>
        private ParamViewModel[] _cc;
        private ParamViewModel[] _ccs;

        private string _sourceHeader1;
        private string _sourceHeader2;

        private string _cardSetHeader1;
        private string _cardSetHeader2;

        /// <summary>
        /// Start as empty collections so bindings see a non-null list until LoadData replaces or
        /// nulls them.
        /// </summary>
        private ObservableCollection<CardSetWithWordCount> _cardSetWithWordCountForCreateSwitch = new ObservableCollection<CardSetWithWordCount>();
        private ObservableCollection<CardSetWithWordCount> _cardSetWithWordCountForCreateCategoryGroup = new ObservableCollection<CardSetWithWordCount>();

        private bool _ccVisible;
        private bool _userVisible;
        private bool _jfbpVisible;
        private bool _jlptVisible;

        /// <summary>
        /// Instance-level, so the first-launch welcome is shown at most once per view model
        /// instance.
        /// </summary>
        private bool DidShowFirstMessage { get; set; }


        public CardsTabViewModel()
        {
            try
            {
                // SourceButton later tells CCS taps from CC taps by comparing the button text
                // against these same Text() values, so Name must stay equal to Text().
                CCS = Enum.GetValues(typeof(CCS)).Cast<CCS>().Select(x => new ParamViewModel { Id = (int)x, Name = x.Text() }).ToArray();
                CC = Enum.GetValues(typeof(CC)).Cast<CC>().Select(x => new ParamViewModel { Id = (int)x, Name = x.Text() }).ToArray();

                // Both commands run SourceButton, which decides from the text alone whether a CCS
                // or a CC value was tapped.
                CcBtnCmd = new AsyncCommand<string>(SourceButton);
                CcsBtnCmd = new AsyncCommand<string>(SourceButton);

                OpenCardsPageCmd = new AsyncCommand<CardSetWithWordCount>(OpenCardsPage);
                OpenCategoryPageCmd = new AsyncCommand<CardSetWithWordCount>(OpenCategoryPage);

                SelectCardSetCmd = new Xamarin.Forms.Command<CardSetWithWordCount>(SelectCardSet);

                // Not awaited, so the constructor returns before loading finishes; errors after
                // its first await are caught inside LoadData, not by this catch.
                LoadData();
            }
            catch (Exception ex)
            {
                Helper.RegisterCrash(ex, new Dictionary<string, string>
                {
                    { "DictionaryTabViewModel_CcButton", "Exception" },
                    { "StackTrace", ex.StackTrace },
                    { "Device Model", DeviceInfo.Model },
                    { "Exception", ex.ToString() }
                });
            }
        }

        /// <summary>
        /// Fills any null App cache from App.DB and publishes exactly one card-set list for the
        /// current Settings.Cc. The category-group list is used for Cat; the switch list is used
        /// for every other value, and the unused list is nulled. When no card sets exist, both
        /// lists are null and the header shows NoCards(). IsBusy is true for the whole run and is
        /// reset on both success and failure.
        /// </summary>
        public async Task LoadData()
        {
            try
            {
                IsBusy = true;

                // Awaiting here returns control to the caller before the synchronous database
                // calls below run.
                await Task.Delay(50);

                SetCcsVisible(Settings.Cc.Ccs());
                CcVisible = Settings.Cc != Enums.CC.Cat;

                // Each cache is queried only when null; SourceButton and SelectCardSet null them
                // to force a fresh read.
                if (App.selectedPhrases == null)
                {
                    App.selectedPhrases = App.DB.GetSelectedPhrases();
                }

                if (App.cardSetWithWordCount == null)
                {
                    App.cardSetWithWordCount = App.DB.GetCardSetWithWordCount();
                }

                if (App.phraseCounts == null)
                {
                    App.phraseCounts = App.DB.GetPhraseCounts();
                }

                if (App.cardSetWithWordCount.Count() == 0)
                {
                    CardSetWithWordCountForCreateSwitch = null;
                    CardSetWithWordCountForCreateCategoryGroup = null;
                    CardSetHeader2 = Settings.Cc.NoCards();
                }
                else
                {
                    // The three checks are mutually exclusive: the third covers every value other
                    // than Cat and H, so exactly one branch assigns the header and lists.
                    if (Settings.Cc == Enums.CC.Cat)
                    {
                        CardSetHeader2 = "Choose your language focus:";
                        CardSetWithWordCountForCreateCategoryGroup = new ObservableCollection<CardSetWithWordCount>(App.cardSetWithWordCount);
                        CardSetWithWordCountForCreateSwitch = null;
                    }
                    if (Settings.Cc == Enums.CC.H)
                    {
                        CardSetHeader2 = "Choose the card sets you want to view. NOTE: You can choose multiple sets. Tapping on the > will show you each card as well as the Hide and Favorite options.";
                        CardSetWithWordCountForCreateSwitch = new ObservableCollection<CardSetWithWordCount>(App.cardSetWithWordCount);
                        CardSetWithWordCountForCreateCategoryGroup = null;
                    }
                    if (Settings.Cc != Enums.CC.Cat && Settings.Cc != Enums.CC.H)
                    {
                        Utils.S(App.cardSetWithWordCount.Count());
                        CardSetHeader2 = "Choose the card sets you want to view. NOTE: You can choose multiple sets. Tapping on the > will show you each card as well as the Hide and Favorite options.";
                        CardSetWithWordCountForCreateSwitch = new ObservableCollection<CardSetWithWordCount>(App.cardSetWithWordCount);
                        CardSetWithWordCountForCreateCategoryGroup = null;
                    }
                }

                // Runs after the caches are filled, so GetCardCount counts the freshly loaded
                // phrases.
                SetCardSetHeaders();

                IsBusy = false;
            }
            catch (Exception ex)
            {
                Helper.RegisterCrash(ex, new Dictionary<string, string>
                {
                    { "CardsTabViewModel_LoadData", "Exception" },
                    { "StackTrace", ex.StackTrace },
                    { "Device Model", DeviceInfo.Model },
                    { "Exception", ex.ToString() }
                });
                // Cleared here as well so a failed load does not leave the page in the busy state.
                IsBusy = false;
            }

        }

        /// <summary>
        /// Builds the four header strings from Settings.Cc. The switch throws
        /// InvalidEnumArgumentException when Ccs() returns anything other than the four listed
        /// names, and this method does not catch it. Its callers in this class (LoadData,
        /// SelectCardSet, OnAppearing) wrap it in their own catch blocks.
        /// </summary>
        public void SetCardSetHeaders()
        {
            CardSetHeader1 = Settings.Cc == Enums.CC.Cat ? "2nd level select" : "3rd level select";
            SourceHeader1 = "Use this screen to choose cards from the dictionary that you wish to study.\n\n" + $"Current Deck: {GetCardCount()}";

            SourceHeader2 = Settings.Cc.Ccs() switch
            {
                "JLPT" => $"Choose your JLPT (Japanese-language Proficiency Test) level:",
                "JFBP" => $"Choose your JFBP (Japanese for Busy People) book:",
                "Categories" => $"Choose your language focus:",
                "User" => $"Choose your Favorite collection or view your Hidden words.",
                _ => throw new InvalidEnumArgumentException($"Unhandled value: {Settings.Cc.Ccs()}"),
            };
        }

        /// <summary>
        /// Describes the current deck from the selected-phrases cache, loading it if null. For H
        /// only hidden cards are counted. Otherwise, with 5 selected and 2 hidden, totalDeck is 5,
        /// visibleCount 3, giving "3 visible and 2 hidden cards". With one card that is hidden it
        /// explains why nothing is visible.
        /// </summary>
        public static string GetCardCount()
        {
            // Static method, so it fills the shared App cache itself instead of relying on
            // LoadData having run.
            App.selectedPhrases = App.selectedPhrases ?? App.DB.GetSelectedPhrases();

            var totalDeck = App.selectedPhrases.Count();
            var hiddenCount = App.selectedPhrases.Where(x => x.Hidden).Count();
            var visibleCount = totalDeck - hiddenCount;

            if (Settings.Cc == Enums.CC.H)
            {
                return hiddenCount switch
                {
                    0 => $"0 cards",
                    1 => $"1 Hidden card",
                    _ => $"{hiddenCount} Hidden cards"
                };
            }

            if (totalDeck == 0)
            {
                return $"0 cards";
            }

            if (totalDeck == 1)
            {
                return hiddenCount == 0 ? $"1 visible card" : $"0 visible cards (the only card you selected has been tagged as hidden)";
            }
            if (totalDeck > 1)
            {
                return hiddenCount switch
                {
                    0 => $"{totalDeck} visible cards",
                    1 => $"{visibleCount} visible and 1 hidden card",
                    _ => $"{visibleCount} visible and {hiddenCount} hidden cards"
                };
            }

            return null;
        }

        /// <summary>
        /// Expects App.cardSetWithWordCount to be loaded; it reads .Count without a null check. For
        /// Cat with 3 groups it yields "... one of the 3 Category groups below ..."; a count of 1
        /// switches to the singular wording.
        /// </summary>
        public string GetCardSetFooter()
        {
            if (App.cardSetWithWordCount.Count == 0)
            {
                return Settings.Cc == Enums.CC.H ? "Waiting for you to identify cards you wish to hide from view." : "Waiting for you to add cards to the " + Settings.Cc.Text() + " group";
            }

            if (Settings.Cc == Enums.CC.Cat)
            {
                return App.cardSetWithWordCount.Count == 1
                ? Settings.Cc.Text2() + " can be added or removed from your deck by tapping on the Category group below to open a card set page for that category and then selecting card sets"
                : $"{Settings.Cc.Text2()} can be added or removed from your deck by tapping on one of the {App.cardSetWithWordCount.Count} Category groups below to open a card set pages and then selecting card sets";
            }

            return App.cardSetWithWordCount.Count == 1
            ? Settings.Cc.Text2() + " can be added or removed from your deck by tapping on the card set button below."
            : $"{Settings.Cc.Text2()} can be added or removed from your deck by tapping on one or more of the {App.cardSetWithWordCount.Count} card set buttons below.";
        }

        /// <summary>
        /// Writes the new toggle state to the DB and mirrors it on the bound item. The state is
        /// true exactly when Toggled equals "D". The card-set cache is then nulled so the next load
        /// rereads counts, the deck is reset, and the headers are recomputed for the new deck size.
        /// </summary>
        private void SelectCardSet(CardSetWithWordCount x)
        {
            try
            {
                App.DB.UpdateCardSetIsToggled(x.Toggled == "D", x.Id);
                x.IsToggled = x.Toggled == "D";
                App.cardSetWithWordCount = null;

                Deck.ResetDeck();

                SetCardSetHeaders();
            }
            catch (Exception ex)
            {
                Helper.RegisterCrash(ex, new Dictionary<string, string>
                {
                    { "CardsTabViewModel_SelectCardSet", "Exception" },
                    { "StackTrace", ex.StackTrace },
                    { "Device Model", DeviceInfo.Model },
                    { "Exception", ex.ToString() }
                });
            }

        }

        private async Task OpenCategoryPage(CardSetWithWordCount x)
        {
            // The name is escaped so spaces or '&' in it cannot split the query string.
            await Helper.OpenPageAsync($"///CardsTab/CategoriesPage?id={x.Id}&name={Uri.EscapeDataString(x.Name)}");
        }

        private async Task OpenCardsPage(CardSetWithWordCount x)
        {
            NumberToAlphabetConverter n = new NumberToAlphabetConverter();
            // The name is passed through NumberToAlphabetConverter and the result is cast to
            // string before escaping.
            await Helper.OpenPageAsync($"///CardsTab/CardListPage?name={Uri.EscapeDataString((string)n.Convert(x.Name, typeof(String), null, CultureInfo.InvariantCulture))}&rowId={x.Id}");
        }

        /// <summary>
        /// Asks for confirmation only when the selected-phrases cache is non-empty; a null cache
        /// skips the prompt. Cancel leaves all state untouched. On proceed the selection is cleared
        /// in App.DB, both caches are nulled, cardsViewed is reset, and everything is reloaded.
        /// </summary>
        private async Task SourceButton(string btnText)
        {
            try
            {
                if (App.selectedPhrases?.Count > 0)
                {
                    var answer = await Shell.Current.DisplayAlert("Deck Contents", "\nChanging the source of cards for the deck will remove all previously selected cards from the deck.\n\nDo you want to proceed?\n", "OK", "Cancel");
                    if (!answer)
                    {
                        return;
                    }
                }

                // Text that matches a CCS name is a source change and also picks that source's
                // default CC; any other text is treated as a CC option.
                if (Enum.GetValues(typeof(CCS)).OfType<CCS>().Select(o => o.Text()).ToArray().Contains(btnText))
                {
                    btnText.SetState(CCS, Enums.SET.None);
                    SetCcDefault(btnText);
                }
                else
                {
                    btnText.SetState(CC, Enums.SET.Cc);
                }

                CcVisible = Settings.Cc != Enums.CC.Cat;
                App.selectedPhrases = null;
                App.cardSetWithWordCount = null;
                App.DB.RemoveSelected();
                App.cardsViewed = false;

                await LoadData();

            }
            catch (Exception ex)
            {
                Helper.RegisterCrash(ex, new Dictionary<string, string>
                {
                    { "CardsTabViewModel_SourceButton", "Exception" },
                    { "StackTrace", ex.StackTrace },
                    { "Device Model", DeviceInfo.Model },
                    { "Exception", ex.ToString() }
                });
            }
        }

        /// <summary>
        /// Maps a source name to its starting CC option: JLPT to JLPT5, JFBP to JFBP1, Categories
        /// to Cat, User to F1. Unrecognised text changes nothing.
        /// </summary>
        public void SetCcDefault(string ccs)
        {
            try
            {
                switch (ccs)
                {
                    case "JLPT":
                        {
                            Enums.CC.JLPT5.Text().SetState(CC, Enums.SET.Cc);
                            break;
                        }
                    case "JFBP":
                        {
                            Enums.CC.JFBP1.Text().SetState(CC, Enums.SET.Cc);
                            break;
                        }
                    case "Categories":
                        {
                            Enums.CC.Cat.Text().SetState(CC, Enums.SET.Cc);
                            break;
                        }
                    case "User":
                        {
                            Enums.CC.F1.Text().SetState(CC, Enums.SET.Cc);
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Helper.RegisterCrash(ex, new Dictionary<string, string>
                {
                    { "CardsTabViewModel_SetCcDefault", "Exception" },
                    { "StackTrace", ex.StackTrace },
                    { "Device Model", DeviceInfo.Model },
                    { "Exception", ex.ToString() }
                });
            }

        }

        /// <summary>
        /// All three flags are cleared first so at most one is true afterwards; "Categories" and
        /// unknown text leave all of them false.
        /// </summary>
        public void SetCcsVisible(string ccs)
        {
            JlptVisible = false;
            JfbpVisible = false;
            UserVisible = false;

            switch (ccs)
            {
                case "JLPT":
                    {
                        JlptVisible = true;
                        break;
                    }
                case "JFBP":
                    {
                        JfbpVisible = true;
                        break;
                    }
                case "User":
                    {
                        UserVisible = true;
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Re-syncs both button arrays with the current Settings.Cc using SET.None, shows the
        /// first-launch welcome once, and refreshes the headers. It reloads data only when the
        /// card-set cache is null or empty. Declared async void, so callers cannot await it;
        /// failures are handled by its own catch.
        /// </summary>
        public async void OnAppearing()
        {
            try
            {
                Settings.Cc.Ccs().SetState(CCS, Enums.SET.None);
                Settings.Cc.Text().SetState(CC, Enums.SET.None);

                if (VersionTracking.IsFirstLaunchEver)
                {
                    if (!DidShowFirstMessage)
                    {
                        string message1 = "\nAs it's your first time here we selected some cards for you and set setting to their default values.\n\n" +
                            "You can change the cards in your deck anytime on this screen and you can change the settings on the settings screen\n\n" +
                            "To learn more about how to use this screen, click the Help icon at the bottom of this application screen and then tap on the > on the row marked \"Dictionary\"\n";

                        string title1 = "Welcome to the Dictionary";

                        await App.Current.MainPage.DisplayAlert(title1, message1, "Ok");

                        DidShowFirstMessage = true;
                    }
                }

                SetCardSetHeaders();

                // SelectCardSet nulls this cache, so returning to the page after toggling triggers
                // a full reload.
                if (App.cardSetWithWordCount == null || App.cardSetWithWordCount.Count == 0)
                {
                    await LoadData();
                }
            }
            catch (Exception ex)
            {
                Helper.RegisterCrash(ex, new Dictionary<string, string>
                {
                    { "DictionaryTabViewModel_OnAppearing", "Exception" },
                    { "StackTrace", ex.StackTrace },
                    { "Device Model", DeviceInfo.Model },
                    { "Exception", ex.ToString() }
                });
            }

        }

        #region Commands

        /// <summary>
        /// SetProperty raises change notification only when the new array differs from the stored
        /// one.
        /// </summary>
        public ParamViewModel[] CC
        {
            get => _cc;
            set => SetProperty(ref _cc, value);
        }

        public ParamViewModel[] CCS
        {
            get => _ccs;
            set => SetProperty(ref _ccs, value);
        }

        public IAsyncCommand<string> CcBtnCmd { get; set; }
        public IAsyncCommand<string> CcsBtnCmd { get; set; }
        public ICommand OpenCCPageCmd { get; set; }
        public IAsyncCommand<CardSetWithWordCount> OpenCardsPageCmd { get; set; }
        public IAsyncCommand<CardSetWithWordCount> OpenCategoryPageCmd { get; set; }
        public ICommand SelectCardSetCmd { get; set; }

        #endregion
        #region Labels

        public string SourceHeader1
        {
            get => _sourceHeader1;
            set => SetProperty(ref _sourceHeader1, value);
        }

        public string SourceHeader2
        {
            get => _sourceHeader2;
            set => SetProperty(ref _sourceHeader2, value);
        }

        public string CardSetHeader1
        {
            get => _cardSetHeader1;
            set => SetProperty(ref _cardSetHeader1, value);
        }
        public string CardSetHeader2
        {
            get => _cardSetHeader2;
            set => SetProperty(ref _cardSetHeader2, value);
        }

        #endregion
        #region Other

        /// <summary>
        /// After LoadData, at most one of this list and the category-group list is non-null; the
        /// page shows whichever is set.
        /// </summary>
        public ObservableCollection<CardSetWithWordCount> CardSetWithWordCountForCreateSwitch
        {
            get => _cardSetWithWordCountForCreateSwitch;
            set => SetProperty(ref _cardSetWithWordCountForCreateSwitch, value);
        }

        public ObservableCollection<CardSetWithWordCount> CardSetWithWordCountForCreateCategoryGroup
        {
            get => _cardSetWithWordCountForCreateCategoryGroup;
            set => SetProperty(ref _cardSetWithWordCountForCreateCategoryGroup, value);
        }

        public bool UserVisible
        {
            get => _userVisible;
            set => SetProperty(ref _userVisible, value);
        }

        /// <summary>
        /// False when the current option is Cat, as set by LoadData and SourceButton.
        /// </summary>
        public bool CcVisible
        {
            get => _ccVisible;
            set => SetProperty(ref _ccVisible, value);
        }

        public bool JfbpVisible
        {
            get => _jfbpVisible;
            set => SetProperty(ref _jfbpVisible, value);
        }

        public bool JlptVisible
        {
            get => _jlptVisible;
            set => SetProperty(ref _jlptVisible, value);
        }

        #endregion
    }
}
