/*
 * Turns the dictionary's phrase counts from App.phraseCounts into display text for a help page.
 * The constructor reads each count once, formats it with the "N0" pattern and assigns it to a
 * string property whose setter goes through the base class's SetProperty. It also builds the
 * introductory footer sentence around the total count. The values are snapshots: later changes to
 * App.phraseCounts do not show up unless the properties are set again.
 */
namespace Japanese.Views.HelpTab.Pages
{
    public class DictionaryViewModel : BaseViewModel
    {
        #region Variables

        /// <summary>
        /// Each field holds already-formatted text rather than the raw count, so it can be shown
        /// as-is; a field stays null until its property setter runs.
        /// </summary>
        string _all, _jfbp1, _jfbp2, _jfbp3, _jlpt1, _jlpt2, _jlpt3, _jlpt4, _jlpt5, _Hidden, _f1, _f2, _f3, _f4, _f5;

        #endregion

        #region Properties

        /// <summary>
        /// Every property here has the same shape: the getter returns its field, and the setter
        /// hands the field to SetProperty by ref so the base class updates it.
        /// </summary>
        public string All
        {
            get { return _all; }
            set { SetProperty(ref _all, value); }
        }

        public string Jfbp1
        {
            get { return _jfbp1; }
            set { SetProperty(ref _jfbp1, value); }
        }

        public string Jfbp2
        {
            get { return _jfbp2; }
            set { SetProperty(ref _jfbp2, value); }
        }

        public string Jfbp3
        {
            get { return _jfbp3; }
            set { SetProperty(ref _jfbp3, value); }
        }

        public string Jlpt1
        {
            get { return _jlpt1; }
            set { SetProperty(ref _jlpt1, value); }
        }

        public string Jlpt2
        {
            get { return _jlpt2; }
            set { SetProperty(ref _jlpt2, value); }
        }

        public string Jlpt3
        {
            get { return _jlpt3; }
            set { SetProperty(ref _jlpt3, value); }
        }

        public string Jlpt4
        {
            get { return _jlpt4; }
            set { SetProperty(ref _jlpt4, value); }
        }

        public string Jlpt5
        {
            get { return _jlpt5; }
            set { SetProperty(ref _jlpt5, value); }
        }

        public string Hidden
        {
            get { return _Hidden; }
            set { SetProperty(ref _Hidden, value); }
        }

        public string F1
        {
            get { return _f1; }
            set { SetProperty(ref _f1, value); }
        }

        public string F2
        {
            get { return _f2; }
            set { SetProperty(ref _f2, value); }
        }

        public string F3
        {
            get { return _f3; }
            set { SetProperty(ref _f3, value); }
        }

        public string F4
        {
            get { return _f4; }
            set { SetProperty(ref _f4, value); }
        }

        public string F5
        {
            get { return _f5; }
            set { SetProperty(ref _f5, value); }
        }

        #endregion

        #region Constructors

        public DictionaryViewModel()
        {
            // "N0" adds the current culture's group separators and drops decimals, so a count of
            // 12345 reads "12,345" under an English culture.
            IntroFooter = "The dictionary contains " + App.phraseCounts.All.ToString("N0") + " words. To add these words to your card deck, go to the Cards screen, select one of the sources below, and then select one or more card sets within those sources. ";

            // The per-source counts are formatted the same way, and each assignment reads only its
            // own count.
            Jfbp1 = App.phraseCounts.JFBP1.ToString("N0");
            Jfbp2 = App.phraseCounts.JFBP2.ToString("N0");
            Jfbp3 = App.phraseCounts.JFBP3.ToString("N0");
            Jlpt1 = App.phraseCounts.JLPT1.ToString("N0");
            Jlpt2 = App.phraseCounts.JLPT2.ToString("N0");
            Jlpt3 = App.phraseCounts.JLPT3.ToString("N0");
            Jlpt4 = App.phraseCounts.JLPT4.ToString("N0");
            Jlpt5 = App.phraseCounts.JLPT5.ToString("N0");
            Hidden = App.phraseCounts.Hidden.ToString("N0");
            F1 = App.phraseCounts.F1.ToString("N0");
            F2 = App.phraseCounts.F2.ToString("N0");
            F3 = App.phraseCounts.F3.ToString("N0");
            F4 = App.phraseCounts.F4.ToString("N0");
            F5 = App.phraseCounts.F5.ToString("N0");
        }

        #endregion
    }
}
