/*
 * Shows the minutes spent in each mode over a period chosen from the TIME2 enum, held in
 * Settings.Sh and changed through the SH buttons. UpdateDetails sets the header and loads
 * ScreenHistory rows from App.DB starting at Settings.Sh.FromDate(). When nothing comes back, it
 * hides the table with a message; otherwise it hands the rows to UpdateData. UpdateData groups and
 * totals the rows, turns each group key into display text, and replaces ScreenHistoryList in one
 * assignment.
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
    public class SHPageViewModel : BaseViewModel
    {
        //Private variables. Naming convention matches property but with lowercase letter
        private ParamViewModel[] _sh;
        private string? _viewsFooter;
        private string? _viewsHeader;
        private bool _resultsVisible;
        private List<ViewHistoryTotals>? _screenHistoryList;
        
        //Public properties
        public ParamViewModel[] SH
        {
            get => _sh;
            set => SetProperty(ref _sh, value);
        }
        public ICommand SHBtnCmd { get; }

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
        public List<ViewHistoryTotals>? ScreenHistoryList
        {
            get => _screenHistoryList;
            set => SetProperty(ref _screenHistoryList, value);
        }

        public SHPageViewModel()
        {
            // The button state is updated with SET.Sh before reloading, so UpdateDetails reads
            // Settings.Sh after that call.
            SHBtnCmd = new Command<string>((string btnText) =>
            {
                Utils.SetState(btnText, SH, SET.Sh);
                UpdateDetails();
            });

            SH = Enum.GetValues(typeof(TIME2))
                .Cast<TIME2>()
                .Select(x => new ParamViewModel
                {
                    Id = (int)x,
                    Name = x.Text()
                })
                .ToArray();

            // SH must already be filled here, since it is the array whose matching button gets
            // marked.
            Utils.SetState((Settings.Sh).Text(), SH, SET.None);

            // Starts empty rather than null, so the bound list exists before the first load.
            ScreenHistoryList = new List<ViewHistoryTotals>();
        }

        public void OnAppearing()
        {
            UpdateDetails();
        }

        private void UpdateData(List<ScreenHistory> viewHistoryList)
        {
            // Rows are grouped by a key cut from YYMMDD, and Learn, Practice and Quiz are summed
            // per group. Each sum is divided by 60 and rounded to a whole number, with halves
            // going away from zero: 90 becomes 2 and 89 becomes 1. Week and Month both key on the
            // first six characters, giving one group per day. Year keys on the first four
            // characters plus "01", so "211108" falls under "211101". YYMMDD must have at least
            // six characters, and any other period throws InvalidEnumArgumentException.
            List<ViewHistoryTotals> vht2 = Settings.Sh switch
            {
                TIME2.Week => viewHistoryList.GroupBy(v => v.YYMMDD.Substring(0, 6), (yearMonth, groupedViews) => new ViewHistoryTotals()
                {
                    Date = yearMonth,
                    LearnSum = (int)Math.Round(groupedViews.Sum(view => view.Learn) / 60d, 0, MidpointRounding.AwayFromZero),
                    PracticeSum= (int)Math.Round(groupedViews.Sum(view => view.Practice) / 60d, 0, MidpointRounding.AwayFromZero),
                    QuizSum = (int)Math.Round(groupedViews.Sum(view => view.Quiz) / 60d, 0, MidpointRounding.AwayFromZero)
                })
                .ToList(),

                TIME2.Month => viewHistoryList.GroupBy(v => v.YYMMDD.Substring(0, 6), (yearMonth, groupedViews) => new ViewHistoryTotals()
                {
                    Date = yearMonth,
                    LearnSum = (int)Math.Round(groupedViews.Sum(view => view.Learn) / 60d, 0, MidpointRounding.AwayFromZero),
                    PracticeSum = (int)Math.Round(groupedViews.Sum(view => view.Practice) / 60d, 0, MidpointRounding.AwayFromZero),
                    QuizSum = (int)Math.Round(groupedViews.Sum(view => view.Quiz) / 60d, 0, MidpointRounding.AwayFromZero)
                })
                .ToList(),

                TIME2.Year => viewHistoryList.GroupBy(v => $"{v.YYMMDD.Substring(0, 4)}01", (yearMonth, groupedViews) => new ViewHistoryTotals() //First day of that month
                {
                    Date = yearMonth,
                    LearnSum = (int)Math.Round(groupedViews.Sum(view => view.Learn) / 60d, 0, MidpointRounding.AwayFromZero),
                    PracticeSum = (int)Math.Round(groupedViews.Sum(view => view.Practice) / 60d, 0, MidpointRounding.AwayFromZero),
                    QuizSum = (int)Math.Round(groupedViews.Sum(view => view.Quiz) / 60d, 0, MidpointRounding.AwayFromZero)
                })
                .ToList(),

                _ => throw new InvalidEnumArgumentException("Unhandled value: " + Settings.Vh),
            };

            // Each key is read as YY, MM and DD, with "20" prefixed to the year, so only years
            // 2000 to 2099 come out. A non-digit key or an impossible date makes Convert.ToInt32
            // or DateTime throw.
            var vht = new List<ViewHistoryTotals>();
            foreach (var item in vht2.Select((r, i) => new { Row = r, Index = i }))
            {
                int y = Convert.ToInt32("20" + item.Row.Date.Substring(0, 2));
                int m = Convert.ToInt32(item.Row.Date.Substring(2, 2));
                int d = Convert.ToInt32(item.Row.Date.Substring(4, 2));
                // For example, key "211108" gives 2021, 11 and 8, shown as "08 Nov" for Week and
                // Month. Key "211101" under Year shows as "Nov 2021". Month names follow the
                // current culture.
                var x = Settings.Sh switch
                {
                    TIME2.Week => new DateTime(y, m, d).ToString("dd MMM"),//08 Nov
                    TIME2.Month => new DateTime(y, m, d).ToString("dd MMM"),//08 Nov
                    TIME2.Year => new DateTime(y, m, d).ToString("MMM yyyy"),//Jun 2021
                    _ => throw new InvalidEnumArgumentException("Unhandled value: " + Settings.Vh),
                };

                vht.Add(new ViewHistoryTotals()
                {
                    Date = x,
                    LearnSum = item.Row.LearnSum,
                    PracticeSum = item.Row.PracticeSum,
                    QuizSum = item.Row.QuizSum
                });
            }

            ScreenHistoryList = vht;
        }

        public void UpdateDetails()
        {
            ViewsHeader = Utils.SetTime2Header(Settings.Sh);
            List< ScreenHistory > viewHistoryList = App.DB.GetScreenHistory(Settings.Sh.FromDate());
            // On an empty result, UpdateData is skipped, so ScreenHistoryList keeps whatever it
            // held before and is only hidden.
            if (viewHistoryList.Count == 0)
            {
                ViewsFooter = "You didn't view any cards in the " + Settings.Sh.LongText();
                ResultsVisible = false;
                return;
            }

            ViewsFooter = "The information in this table shows the number of minutes you viewed cards in each mode.";
            UpdateData(viewHistoryList);
            // Visibility is turned on only after UpdateData has replaced the list.
            ResultsVisible = true;
        }
    }
}
