using Japanese.Enums;

namespace Japanese.Helpers
{
    public static class Deck
    {
        /// <summary>
        /// After the card selection changes, drops the cached deck so it is rebuilt from the new
        /// selection and shown from its first card.
        /// </summary>
        public static void ResetDeck()
        {
            App.selectedPhrases = null;
            App.viewablePhrases = null;
            App.cardOrderChanged = true;
            App.cardsViewed = false;
        }

        /// <summary>
        /// The deck's source, for example "JLPT N5".
        /// </summary>
        public static string GetTitle() => Settings.Cc.Text0();
    }
}
