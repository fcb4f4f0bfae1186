/*
 * SQLite-mapped row keyed by a YYMMDD string, holding an int UtcNow value and four int counters.
 */
namespace Japanese
{
    using SQLite;

    using Japanese.Enums;
    using static Japanese.Helper;

    public class ViewHistory
    {
        #region Properties

        /// <summary>
        /// The sqlite-net PrimaryKey attribute makes YYMMDD unique, so two rows cannot share a key.
        /// </summary>
        [PrimaryKey] public string YYMMDD { get; set; }

        public int UtcNow { get; set; }

        public int Learn { get; set; }

        public int Practice { get; set; }

        public int Quiz { get; set; }

        public int Anki { get; set; }

        #endregion
    }
}
