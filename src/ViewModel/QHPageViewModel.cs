/*
 * Shows quiz history for a chosen time period, using period buttons built from the TIME4 enum and
 * the stored period in Settings.Qh. UpdateQuizDetails is the single refresh path, called from the
 * constructor, from OnAppearing, after a period button press and after a deletion. It loads rows
 * from App.DB since Settings.Qh.FromDate() and sets the header, footer, list and visibility. Each
 * list row is built with DeleteQuizCmd, which asks the user to confirm before deleting by quiz
 * number.
 */
using Japanese.Enums;
using MvvmHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Japanese.Helpers;
using MvvmHelpers.Commands;
using SQLite;
using Xamarin.Forms;

namespace Japanese.ViewModel
{
    public partial class QHPageViewModel : BaseViewModel
    {
        private ParamViewModel[] _qh;

        private string _quizHeader;
        private string _quizFooter;
        private bool _resultsVisible;

        private List<QuizHistoryResult> _quizHistoryList;

        /// <summary>
        /// UpdateQuizDetails reads Settings.Qh, so the table shows whichever period Settings.Qh
        /// holds once SetState returns.
        /// </summary>
        private void QHBtn(string btnText)
        {
            Utils.SetState(btnText, QH, SET.Qh);
            UpdateQuizDetails();
        }

        #region Command Button Properties

        public ICommand QHBtnCmd { get; }

        #endregion

        #region Button Binding Properties

        public ParamViewModel[] QH
        {
            get => _qh;
            set => SetProperty(ref _qh, value);
        }

        public string QuizFooter
        {
            get => _quizFooter;
            set => SetProperty(ref _quizFooter, value);
        }

        public string QuizHeader
        {
            get => _quizHeader;
            set => SetProperty(ref _quizHeader, value);
        }

        public bool ResultsVisible
        {
            get => _resultsVisible;
            set => SetProperty(ref _resultsVisible, value);
        }

        public List<QuizHistoryResult> QuizHistoryList
        {
            get => _quizHistoryList;
            set => SetProperty(ref _quizHistoryList, value);
        }
        #endregion


        public QHPageViewModel()
        {
            QHBtnCmd = new Xamarin.Forms.Command<string>(QHBtn);

            DeleteQuizCmd = new AsyncCommand<string>(DeleteQuizAsync);

            // One button per TIME4 value; the next call marks the button matching the stored
            // period.
            QH = Enum.GetValues(typeof(TIME4)).Cast<TIME4>().Select(x => new ParamViewModel
            {
                Id = (int)x,
                Name = x.Text()
            }).ToArray();

            Utils.SetState(Settings.Qh.Text(), QH);

            // Starts as an empty list so the bound view has a value before any results load.
            QuizHistoryList = new List<QuizHistoryResult>();


            UpdateQuizDetails();
        }

        /// <summary>
        /// quizId is shown in the dialog and parsed with Convert.ToInt32, so it must be a numeric
        /// string. Choosing Cancel leaves both the data and the list untouched.
        /// </summary>
        private async Task DeleteQuizAsync(string quizId)
        {
            if (await Shell.Current.DisplayAlert("Delete Quiz", $"\nDo you want to delete the results for Quiz " +
                $"{quizId}\n", "OK", "Cancel"))
            {
                App.DB.DeleteQuizHistory(System.Convert.ToInt32(quizId));
                UpdateQuizDetails();
            }
        }

        public void OnAppearing()
        {
            UpdateQuizDetails();
        }

        public void UpdateQuizDetails()
        {
            QuizHeader = Utils.SetTime4Header(Settings.Qh);

            List<QuizHistory> results = App.DB.GetQuizHistory(Settings.Qh.FromDate());


            // With no results, the previous QuizHistoryList stays in place and is only hidden
            // through ResultsVisible.
            if (results.Count == 0)
            {
                QuizFooter = $"No Quiz Results for {Settings.Qh.LongText()}";
                ResultsVisible = false;
            }
            else
            {
                QuizFooter =
                    $"This table shows date, quiz number, source, cards ticked, cards viewed and the % of cards" +
                    $" marked corrrect.";
                // DeleteQuizCmd is handed to the helper so the rows it builds can invoke
                // DeleteQuizAsync.
                QuizHistoryList = Helper.UpdateQuizData(results,DeleteQuizCmd);
                ResultsVisible = true;
            }
        }
    }
}
