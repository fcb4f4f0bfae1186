using System.Windows.Input;
using MvvmHelpers;

namespace Japanese
{
    /// <summary>
    /// A card set, category group or category with its word counts, as the Cards tab lists them.
    /// Toggled is "E" when the set is selected and "D" when not.
    /// </summary>
    public class CardSetWithWordCount : ObservableObject
    {
        private bool _isToggled;

        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsToggled
        {
            get => _isToggled;
            set => SetProperty(ref _isToggled, value, onChanged: () => OnPropertyChanged(nameof(Toggled)));
        }
        public string Toggled => IsToggled ? "E" : "D";
        public int TotalWordCount { get; set; }
        public int TotalHiddenCount { get; set; }
        public int CategoryGroupId { get; set; }
        public string CategoryGroupName { get; set; }
        public bool HideButton { get; set; } = true;
        public string Message => TotalWordCount.ToString();
        public int TotalWordCountBySelectedCategories => App.DB.GetTotalWordCountBySelectedCategories(Id);
    }

    /// <summary>
    /// Number of phrases in each source and user tag.
    /// </summary>
    public class PhraseCounts
    {
        public int All { get; set; }
        public int JFBP1 { get; set; }
        public int JFBP2 { get; set; }
        public int JFBP3 { get; set; }
        public int JLPT1 { get; set; }
        public int JLPT2 { get; set; }
        public int JLPT3 { get; set; }
        public int JLPT4 { get; set; }
        public int JLPT5 { get; set; }
        public int Hidden { get; set; }
        public int F1 { get; set; }
        public int F2 { get; set; }
        public int F3 { get; set; }
        public int F4 { get; set; }
        public int F5 { get; set; }
    }

    /// <summary>
    /// One row of the quiz results table; BtnCmd deletes the quiz named by TapCommandParam.
    /// </summary>
    public class QuizHistoryResult
    {
        public string Date { get; set; }
        public string QuizId { get; set; }
        public string Deck { get; set; }
        public string Score { get; set; }
        public string Viewed { get; set; }
        public string Percentage { get; set; }
        public ICommand BtnCmd { get; set; }
        public string TapCommandParam { get; set; }
    }

    /// <summary>
    /// Base of the log items sent to Cosmos DB (or queued in CosmosRow as JSON while offline).
    /// </summary>
    public class LogBase
    {
    }
}
