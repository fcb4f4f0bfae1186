/*
 * Stores the card set's name and id from the navigation query, then copies them into a new view
 * model each time the page appears, before the view model loads on a background thread.
 */
using System;
using System.Threading.Tasks;
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.CardsTab.Cards
{
    [QueryProperty(nameof(Name), "name")]
    [QueryProperty(nameof(RowId), "rowId")]
    public partial class CardListPage : BackArrowScrollableView
    {
        CardListViewModel vm;
        int cardSetId;
        string cardSetName;

        public string Name
        {
            set
            {
                // The name arrives URL-escaped, so "%20" becomes a space before it is used as the
                // title.
                cardSetName = Uri.UnescapeDataString(value);
            }
        }

        public string RowId
        {
            set
            {
                // int.Parse throws if rowId is missing or not numeric.
                cardSetId = int.Parse(value);
            }
        }

        public CardListPage()
        {
            InitializeComponent();
            BindingContext = vm = new CardListViewModel();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Copying on every appearance passes the latest query values to the view model.
            vm.cardSetId = cardSetId;
            vm.cardSetName = cardSetName;
            PageTitle = cardSetName;
            vm.SetIntroFooter();
            // The view model's loading runs on a thread-pool thread instead of the UI thread.
            await Task.Run(async () => { await vm.OnAppearing(); });
        }

    }
}
