using Japanese.Enums;

namespace Japanese
{
    public static class Utils
    {
        /// <summary>
        /// Marks the item named name as chosen (State "E") and the others "D". With a SET, the
        /// chosen item's Id (its enum value) is stored as that setting.
        /// </summary>
        public static void SetState(this string name, ParamViewModel[] items, SET set = SET.None)
        {
            foreach (var item in items)
            {
                item.Selected = item.Name == name;
                item.State = item.Selected ? "E" : "D";
                if (item.Selected && set != SET.None)
                {
                    App.DB.UpdSet(set, item.Id);
                }
            }
        }

        /// <summary>
        /// The plural ending for a count: "" for 1, "s" otherwise.
        /// </summary>
        public static string S(this int count) => count == 1 ? "" : "s";

        public static string SetTime2Header(TIME2 time) => Header(time.LongText());

        public static string SetTime4Header(TIME4 time) => Header(time.LongText());

        // "last 7 days" becomes "Last 7 days".
        private static string Header(string text) => char.ToUpper(text[0]) + text.Substring(1);
    }
}
