/*
 * Shows how many times cards were viewed in each mode over a period chosen from the TIME2 enum,
 * held in Settings.Vh and changed through the VH buttons. UpdateDetails sets the header and loads
 * ViewHistory rows from App.DB starting at Settings.Vh.FromDate(). It either hides the table with
 * a message or hands the rows to UpdateData. UpdateData groups and sums the counts, turns each
 * group key into display text, and replaces ViewHistoryList in one assignment.
 */
using Japanese.Enums;
using Japanese.Helpers;
using SQLite;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Japanese.ViewModel
{
    public class VHPageViewModel : BaseViewModel
    {
        //Private variables. Naming convention matches property but with lowercase letter
        private ParamViewModel[] _vh;
        private string? _viewsFooter;
        private string? _viewsHeader;
        private bool _resultsVisible;
        private List<ViewHistoryTotals>? _viewHistoryList;
        
        //Public properties
        public ParamViewModel[] VH
        {
            get => _vh;
            set => SetProperty(ref _vh, value);
        }
        public ICommand VHBtnCmd { get; }
        
        public string? ViewsFooter
        {
            get => _viewsFooter;
            set => SetProperty(ref _viewsFooter, value);
        }
        public string? ViewsHeader
        {
            get => _viewsHeader;
            set => SetProperty(ref _viewsHeader, value);
        }
        public bool ResultsVisible
        {
            get => _resultsVisible;
            set => SetProperty(ref _resultsVisible, value);
        }
        public List<ViewHistoryTotals>? ViewHistoryList
        {
            get => _viewHistoryList;
            set => SetProperty(ref _viewHistoryList, value);
        }

        public VHPageViewModel()
        {
            IntroTitle = "Activity";            
            IntroFooter = "View the daily total of how many times a card is presented to you while in the " +
                        "Learn, Practice and Quiz modes. ";
            // The button state is updated with SET.Vh before reloading, so UpdateDetails reads
            // Settings.Vh after that call.
            VHBtnCmd = new Command<string>((string btnText)=>{
                Utils.SetState(btnText, VH, SET.Vh);
                UpdateDetails();
            });

            VH = Enum.GetValues(typeof(TIME2))
                .Cast<TIME2>()
                .Select(x => new ParamViewModel
                {
                    Id = (int)x,
                    Name = x.Text()
                })
                .ToArray();

            // VH must already be filled, since it is the array whose matching button gets marked
            // from the saved Settings.Vh.
            Utils.SetState((Settings.Vh).Text(), VH, SET.None);

            // Starts empty rather than null, so the bound list exists before OnAppearing loads
            // data.
            ViewHistoryList = new List<ViewHistoryTotals>();
        }

        /// <summary>
        /// Reloads on every appearance, so rows recorded since the page was built are included.
        /// </summary>
        public void OnAppearing()
        {
            UpdateDetails();
        }

        private void UpdateData(List<ViewHistory> viewHistoryList)
        {
            // Counts are summed as plain integers with no division or rounding. Week and Month
            // both key on the first six characters of YYMMDD, giving one group per day. Year keys
            // on the first four characters plus "01", so days "211103" and "211125" add into one
            // "211101" row. Any other period throws InvalidEnumArgumentException.
            List<ViewHistoryTotals> vht2 = Settings.Vh switch
            {
                TIME2.Week => viewHistoryList.GroupBy(v => v.YYMMDD.Substring(0, 6), (yearMonth, groupedViews) => new ViewHistoryTotals()
                {
                    Date = yearMonth,
                    LearnSum = groupedViews.Sum(view => view.Learn),
                    PracticeSum = groupedViews.Sum(view => view.Practice),
                    QuizSum = groupedViews.Sum(view => view.Quiz)
                })
                .ToList(),

                TIME2.Month => viewHistoryList.GroupBy(v => v.YYMMDD.Substring(0, 6), (yearMonth, groupedViews) => new ViewHistoryTotals()
                {
                    Date = yearMonth,
                    LearnSum = groupedViews.Sum(view => view.Learn),
                    PracticeSum = groupedViews.Sum(view => view.Practice),
                    QuizSum = groupedViews.Sum(view => view.Quiz)
                })
                .ToList(),

                TIME2.Year => viewHistoryList.GroupBy(v => $"{v.YYMMDD.Substring(0, 4)}01", (yearMonth, groupedViews) => new ViewHistoryTotals() //First day of that month
                {
                    Date = yearMonth,
                    LearnSum = groupedViews.Sum(view => view.Learn),
                    PracticeSum = groupedViews.Sum(view => view.Practice),
                    QuizSum = groupedViews.Sum(view => view.Quiz)
                })
                .ToList(),

                _ => throw new InvalidEnumArgumentException("Unhandled value: " + Settings.Vh),
            };

            var vht = new List<ViewHistoryTotals>();
            foreach (var item in vht2.Select((r, i) => new { Row = r, Index = i })){
                // The key is read as YY, MM and DD with "20" prefixed, so "211108" becomes 8
                // November 2021. A key that is not six digits or not a real date throws here or in
                // the DateTime constructor.
                int y = Convert.ToInt32("20" + item.Row.Date.Substring(0, 2));
                int m = Convert.ToInt32(item.Row.Date.Substring(2, 2));
                int d = Convert.ToInt32(item.Row.Date.Substring(4, 2));
                // Week and Month show day and month, such as "08 Nov", while Year shows month and
                // year, such as "Nov 2021", using the current culture's month names.
                var x = Settings.Vh switch
                {
                    TIME2.Week => new DateTime(y, m, d).ToString("dd MMM"),//08 Nov
                    TIME2.Month => new DateTime(y, m, d).ToString("dd MMM"),//08 Nov
                    TIME2.Year => new DateTime(y, m, d).ToString("MMM yyyy"),//Jun 2021
                    _ => throw new InvalidEnumArgumentException("Unhandled value: " + Settings.Vh),
                };

                // Only Date is replaced; the three counts are copied unchanged from the grouped
                // row.
                vht.Add(new ViewHistoryTotals() 
                    { 
                        Date = x,
                        LearnSum = item.Row.LearnSum,
                        PracticeSum = item.Row.PracticeSum,
                        QuizSum = item.Row.QuizSum
                    });
            }

            ViewHistoryList = vht;
        }

        public void UpdateDetails()
        {
            ViewsHeader = Utils.SetTime2Header(Settings.Vh);
            List< ViewHistory > viewHistoryList = App.DB.GetViewHistory(Settings.Vh.FromDate());
            // When no rows come back, UpdateData is skipped, so ViewHistoryList keeps its previous
            // contents while hidden.
            if (viewHistoryList.Count == 0)
            {
                ViewsFooter = "You didn't view any cards in the " + Settings.Vh.LongText();
                ResultsVisible = false;
                return;
            }

            ViewsFooter = "The information in this table shows the number of times you viewed a card.";
            UpdateData(viewHistoryList);
            // Visibility is turned on only after ViewHistoryList has been replaced.
            ResultsVisible = true;
        }
    }
}
