using SQLite;

namespace Japanese
{
    /// <summary>
    /// The content and bucket columns that Phrase and PhraseSource share.
    /// </summary>
    public class PhraseContent
    {
        public int CategoryId { get; set; }
        public int PhraseNum { get; set; }
        public string English { get; set; }
        public string Romaji { get; set; }
        public string Kana { get; set; }
        public string Kanji { get; set; }
        public string WordType { get; set; }
        public string Modified { get; set; }
        public int OneHash { get; set; }
        public int TwoHash { get; set; }
        public int ThreeHash { get; set; }
        public int FrequencyA { get; set; }
        public int FrequencyB { get; set; }
        public int FrequencyC { get; set; }
        public int JapaneseForBusyPeople { get; set; }
        public int Jlpt { get; set; }
    }

    /// <summary>
    /// A card in db2: the content and bucket columns come from PhraseSource, the rest is the
    /// user's state (flags, points, quiz score).
    /// </summary>
    public class Phrase : PhraseContent
    {
        [PrimaryKey] public string PhraseId { get; set; }
        public int Points { get; set; }
        public bool Hidden { get; set; }
        public bool Selected { get; set; }
        public bool Viewed { get; set; }
        public bool F1 { get; set; }
        public bool F2 { get; set; }
        public bool F3 { get; set; }
        public bool F4 { get; set; }
        public bool F5 { get; set; }
        public int? Score { get; set; }
    }

    /// <summary>
    /// A phrase as the bundled database has it; the hash columns are filled in on copying.
    /// </summary>
    public class PhraseSource : PhraseContent
    {
        [PrimaryKey] public string Id { get; set; }
    }

    public class CategoryGroup
    {
        [PrimaryKey] public int Id { get; set; }
        public string Name { get; set; }
        public bool IsToggled { get; set; }
    }

    public class Category
    {
        [PrimaryKey] public int Id { get; set; }
        public int GroupId { get; set; }
        public string Name { get; set; }
        public bool Selected { get; set; }
    }

    public class CategoryGroupSource
    {
        [PrimaryKey] public int Id { get; set; }
        public string Name { get; set; }
    }

    public class CategorySource
    {
        [PrimaryKey] public int Id { get; set; }
        public int GroupId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// One card set: Cc is the CC value, Number the hash bucket, Set the CC text.
    /// </summary>
    public class CardChoice
    {
        [PrimaryKey, AutoIncrement] public int Id { get; set; }
        public int Cc { get; set; }
        public int Number { get; set; }
        public string Set { get; set; }
        public bool IsToggled { get; set; }
    }

    /// <summary>
    /// A stored setting; Type is the SET member's name.
    /// </summary>
    public class Setting
    {
        [PrimaryKey] public string Type { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// A log item queued while offline: the type's full name and its JSON.
    /// </summary>
    public class CosmosRow
    {
        [PrimaryKey, AutoIncrement] public int CosmosId { get; set; }
        public string SerializedType { get; set; }
        public string SerializedItem { get; set; }
    }

    public class PerfRow
    {
        public string PerfItem { get; set; }
    }

    /// <summary>
    /// One row per day of seconds spent on the deck in each mode, shaped like ViewHistory.
    /// </summary>
    public class ScreenHistory : ViewHistory
    {
    }

    public class QuizHistory
    {
        [PrimaryKey] public int QuizId { get; set; }
        public int Cards { get; set; }
        public int Score { get; set; }
        public int UtcNow { get; set; }
        public int Viewed { get; set; }
        public string Deck { get; set; }
    }
}
