/*
 * Shows the card sets of one category group and lets the user toggle which sets are selected.
 * Shell navigation sets the group id and name through the query properties, then OnAppearing
 * copies them into the view model, which loads that group's sets from App.DB. So the query values
 * must arrive before the page appears. Tapping a set saves its new toggle state and resets the
 * deck. The chevron opens that set's card list through a Shell route.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Japanese.Templates;
using MvvmHelpers;
using MvvmHelpers.Commands;
using MvvmHelpers.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.CardsTab.Category
{
    [QueryProperty("ID", "id")]
    [QueryProperty("Name", "name")]
    public partial class CategoriesPage : BackArrowScrollableView
    {
        CategoryViewModel vm;
        int categoryGroupId;
        public string categoryGroupName;

        public CategoriesPage()
        {
            InitializeComponent();

            BindingContext = vm = new CategoryViewModel();
        }

        /// <summary>
        /// int.Parse throws if the id query value is missing or not numeric.
        /// </summary>
        public string ID { set => categoryGroupId = int.Parse(value); }
        /// <summary>
        /// Query values arrive URL-escaped, so "Verbs%20N5" becomes "Verbs N5" here.
        /// </summary>
        public string Name { set => categoryGroupName = Uri.UnescapeDataString(value); }


        protected override void OnAppearing()
        {
            // The fields are copied each time the page appears, so the list reloads for the
            // current group.
            vm.categoryGroupId = categoryGroupId;
            vm.categoryGroupName = categoryGroupName;
            vm.OnAppearing();
            vm.CategoryHeader = categoryGroupName + " Card Sets";
            base.OnAppearing();
        }
	}

    public class CategoryViewModel : BaseViewModel
    {
        public int categoryGroupId;
        public string categoryGroupName;

        public CategoryViewModel()
        {
            // Stays busy until OnAppearing has loaded the sets.
            IsBusy = true;

            SelectCardSetCmd = new Xamarin.Forms.Command<CardSetWithWordCount>(SelectCardSet);
            OpenCardsPageCmd = new AsyncCommand<CardSetWithWordCount>(OpenCardsPage);
        }

        /// <summary>
        /// The name is escaped so spaces or '&amp;' in it can't break the query string; rowId
        /// carries the set's id.
        /// </summary>
        async Task OpenCardsPage(CardSetWithWordCount cardSet) => await Helper.OpenPageAsync($"///CardsTab/CategoriesPage/CardListPage?name={Uri.EscapeDataString(cardSet.Name)}&rowId={cardSet.Id}");

        public ICommand SelectCardSetCmd { get; }
        public IAsyncCommand<CardSetWithWordCount> OpenCardsPageCmd { get; set; }


        void SelectCardSet(CardSetWithWordCount btn)
        {
            // The new state is true only when Toggled equals "D"; it is written to the database
            // and mirrored on the item.
            App.DB.UpdateCardSetIsToggled(btn.Toggled == "D", btn.Id);
            btn.IsToggled = btn.Toggled == "D";
            // Clears the app-wide cached card set and resets the deck so neither keeps the old
            // selection.
            App.cardSetWithWordCount = null;
            Helpers.Deck.ResetDeck();
        }

        public async void OnAppearing()
        {
            IsBusy = true;

            // Replacing the whole collection raises a property change through SetProperty, so the
            // bound list refreshes.
            CardSetWithWordCountForCreateSwitch = new System.Collections.ObjectModel.ObservableCollection<CardSetWithWordCount>(App.DB.GetCategoriesForCategoryGroups(categoryGroupId));

            CategoryHeader = categoryGroupName + " Card Sets";
            CategoryMessage = "Choose the card sets you want to view. NOTE: You can choose multiple sets. Tapping on the > will show you each card, as well as the Hide and Favorite options.";

            IsBusy = false;
        }



        System.Collections.ObjectModel.ObservableCollection<CardSetWithWordCount> _cardSetWithWordCountForCreateSwitch = new System.Collections.ObjectModel.ObservableCollection<CardSetWithWordCount>();
        public System.Collections.ObjectModel.ObservableCollection<CardSetWithWordCount> CardSetWithWordCountForCreateSwitch
        {
            get { return _cardSetWithWordCountForCreateSwitch; }
            set { SetProperty(ref _cardSetWithWordCountForCreateSwitch, value); }
        }
        string _categoryHeader;
        public string CategoryHeader
        {
            get { return _categoryHeader; }
            set { SetProperty(ref _categoryHeader, value); }
        }
        string _categoryMessage;
        public string CategoryMessage
        {
            get { return _categoryMessage; }
            set { SetProperty(ref _categoryMessage, value); }
        }

    }
}
