/*
 * Builds a help page that describes what the dictionary holds, turning phrase counts into label
 * text. On first use it loads the counts from App.DB into the shared App.phraseCounts, then reuses
 * that cached object. A DictionaryViewModel is set as the binding context. Each label is filled
 * once, in the constructor, with totals, rough per-set sizes and singular or plural wording.
 */
using System.Collections.Generic;

using Xamarin.Forms;
using Japanese.Templates;
using FFImageLoading.Svg.Forms;

namespace Japanese.Views.HelpTab.Pages
{
    public partial class Dictionary : BackArrowScrollableView
    {
        /// <summary>
        /// Kept alongside BindingContext, which holds the same instance.
        /// </summary>
        DictionaryViewModel vm;
        public Dictionary()
		{
			InitializeComponent ();
            //------------ DATA LOGIC !!!

            // fill labels
            if (App.phraseCounts==null)
            {
                // The counts are cached on App, so only the first construction queries the
                // database; later pages reuse whatever was loaded then.
                App.phraseCounts = App.DB.GetPhraseCounts();
            }

            BindingContext = vm = new DictionaryViewModel();

            // ToString("N0") adds group separators with no decimals, e.g. 8123 becomes "8,123" in
            // an English culture.
            int JLPTtotal = App.phraseCounts.JLPT5 + App.phraseCounts.JLPT4 + App.phraseCounts.JLPT3 + App.phraseCounts.JLPT2 + App.phraseCounts.JLPT1;
            string c1 = " words in total, grouped into 20 sets each containing approximately ";
            string c2 = " words in total, grouped into 50 sets each containing approximately ";

            JLPT.Text = "The dictionary includes " + JLPTtotal.ToString("N0") + " unique words and phrases from past Japanese Language Proficiency tests. Note that words appearing in multiple tests are included only in the test with the higher number.";
            // Integer division truncates, so 1010 words give 1010 / 20 = 50 per set, and fewer
            // than 20 words give 0.
            N5.Text2 = "Containing " + App.phraseCounts.JLPT5 + c1 + (App.phraseCounts.JLPT5 / 20) + " words.";
            N4.Text2 = "Containing " + App.phraseCounts.JLPT4 + c1 + (App.phraseCounts.JLPT4 / 20) + " words.";
            N3.Text2 = "Containing " + App.phraseCounts.JLPT3 + c1 + (App.phraseCounts.JLPT3 / 20) + " words.";
            N2.Text2 = "Containing " + App.phraseCounts.JLPT2 + c1 + (App.phraseCounts.JLPT2 / 20) + " words.";
            // N1 divides by 50, matching the "50 sets" wording in c2 rather than c1.
            N1.Text2 = "Containing " + App.phraseCounts.JLPT1 + c2 + (App.phraseCounts.JLPT1 / 50) + " words.";

            int JFBPtotal = App.phraseCounts.JFBP1 + App.phraseCounts.JFBP2 + App.phraseCounts.JFBP3;
            string c3 = " words in total, grouped into 20 sets each containing approximately ";
            JFBP.Text = "The dictionary includes " + JFBPtotal.ToString("N0") + " words found in the “Japanese For Busy People” text books. Note that words appearing in more than one book are included only in the book with the lower number.";
            JFBP1.Text2 = "Containing " + App.phraseCounts.JFBP1 + c3 + (App.phraseCounts.JFBP1 / 20) + " words.";
            JFBP2.Text2 = "Containing " + App.phraseCounts.JFBP2 + c3 + (App.phraseCounts.JFBP2 / 20) + " words.";
            JFBP3.Text2 = "Containing " + App.phraseCounts.JFBP3 + c3 + (App.phraseCounts.JFBP3 / 20) + " words.";

            // Both category counts are read from the database on every construction, unlike the
            // cached phrase counts.
            Categories.Text = "Words in the dictionary have been tagged as belonging to " + App.DB.GetAllCategoryGroupsCount() + " different categories and " + App.DB.GetAllCategoriesCount() + " sub categories. " +
                "Click on a category card set to open another screen where you can add cards to or remove cards from the deck.";

            // This total only selects which of the three messages F shows and supplies its number.
            int F1F5Total = App.phraseCounts.F1 + App.phraseCounts.F2 + App.phraseCounts.F3 + App.phraseCounts.F4 + App.phraseCounts.F5;

            // The count picks one of three texts: zero, exactly one, or the number followed by
            // "words or phrases".
            HIDDEN.Text2 = (App.phraseCounts.Hidden == 0) ? "No words or phrases are tagged as hidden" : (App.phraseCounts.Hidden == 1) ? "One word or phrase is tagged as hidden" :  App.phraseCounts.Hidden + " words or phrases are tagged as Hidden.";

            // The exactly-one case is tested first, then any other non-zero total, e.g. 12 gives
            // "includes 12 unique words…"; zero falls through to the last text.
            F.Text = F1F5Total == 1 ? "The dictionary has one unique words and phrases you have tagged with F1..F5 tags. Use the Dictionary screen and select User > F1..F5 to see the card sets containing this card." :
                F1F5Total != 0 ? "The dictionary includes " + F1F5Total.ToString("N0") + " unique words and phrases you have tagged with F1 .. F5 tags. Use the Cards screen and select User > F1 .. F5 to see the cards sets containing these cards." :
                "The dictionary has no unique words and phrases you have tagged with F1 .. F5 tags.";

            // F1 to F5 use the same three-way wording as the hidden count.
            F1.Text2 = App.phraseCounts.F1 == 0 ? ("No words or phrases") : App.phraseCounts.F1 == 1 ? "One word or phrase" : (App.phraseCounts.F1) + " words or phrases";
            F2.Text2 = App.phraseCounts.F2 == 0 ? ("No words or phrases") : App.phraseCounts.F2 == 1 ? "One word or phrase" : (App.phraseCounts.F2) + " words or phrases";
            F3.Text2 = App.phraseCounts.F3 == 0 ? ("No words or phrases") : App.phraseCounts.F3 == 1 ? "One word or phrase" : (App.phraseCounts.F3) + " words or phrases";
            F4.Text2 = App.phraseCounts.F4 == 0 ? ("No words or phrases") : App.phraseCounts.F4 == 1 ? "One word or phrase" : (App.phraseCounts.F4) + " words or phrases";
            F5.Text2 = App.phraseCounts.F5 == 0 ? ("No words or phrases") : App.phraseCounts.F5 == 1 ? "One word or phrase" : (App.phraseCounts.F5) + " words or phrases";
        }

        /// <summary>
        /// Only the base behaviour runs here, so labels keep their constructor values when the page
        /// reappears.
        /// </summary>
        protected override void OnAppearing()
		{
			base.OnAppearing();
		}

    }
}
