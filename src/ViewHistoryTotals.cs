/*
 * Plain holder for a date string and three int sums; unlike ViewHistory it declares no primary key
 * and no Anki field.
 */
namespace Japanese
{
    using SQLite;

    using Japanese.Enums;

    public class ViewHistoryTotals
    {
        #region Properties

        public string Date { get; set; }

        public int LearnSum { get; set; }

        public int PracticeSum { get; set; }

        public int QuizSum { get; set; }

        #endregion
    }
}
