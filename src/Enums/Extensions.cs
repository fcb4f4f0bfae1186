/*
 * Translates the app's small enumerations into display strings, numbers and booleans, and parses
 * some of those strings back into enum values. Each method is a self-contained switch with no
 * shared state, so the methods can be called in any order. The one coupling is that each
 * string-to-enum parser must accept exactly the text its matching Text method produces, as with
 * Text(CO) and ToCardOrder. Nearly every switch throws InvalidEnumArgumentException for a value it
 * does not list, so adding a member to an enum means adding a case to every method for that enum.
 * Two helpers build the longer language descriptions, and two methods turn a period into a
 * Unix-seconds cutoff taken from the current UTC clock.
 */
using System;
using System.ComponentModel;

namespace Japanese.Enums
{
    /// <summary>
    /// The static class holds only extension methods, so callers write value.Text() on an enum or
    /// "Random".ToCardOrder() on a string. Several methods share the name Text, InlineText,
    /// LongText or Val and are told apart only by the receiver type.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Gives the duration in spelled-out lowercase words for use inside a sentence. The members
        /// from Sixty on switch from seconds to minutes, so ATI.OneHundredTwenty reads "two
        /// minutes".
        /// </summary>
        public static string InlineText(this ATI time)
        {
            switch (time)
            {
                case ATI.One: return "one second";
                case ATI.Two: return "two seconds";
                case ATI.Three: return "three seconds";
                case ATI.Five: return "five seconds";
                case ATI.Ten: return "ten seconds";
                case ATI.Fifteen: return "fifteen seconds";
                case ATI.Thirty: return "thirty seconds";
                // Sixty is the first member expressed in minutes; Time and Val switch at the same
                // member.
                case ATI.Sixty: return "one minute";
                case ATI.OneHundredTwenty: return "two minutes";
                case ATI.OneHundredEighty: return "three minutes";
                case ATI.ThreeHundred: return "five minutes";
                case ATI.SixHundred: return "ten minutes";
                case ATI.TwelveHundred: return "twenty minutes";
                // An undefined value, such as an integer cast to ATI, reaches this default and
                // throws with the value in the message. The same holds for every ATI method below.
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Gives the same durations as InlineText but with digits. For example, ATI.Fifteen gives
        /// "15 seconds" and ATI.ThreeHundred gives "5 minutes". The singular form appears only for
        /// One and Sixty.
        /// </summary>
        public static string Text(this ATI time)
        {
            switch (time)
            {
                case ATI.One: return "1 second";
                case ATI.Two: return "2 seconds";
                case ATI.Three: return "3 seconds";
                case ATI.Five: return "5 seconds";
                case ATI.Ten: return "10 seconds";
                case ATI.Fifteen: return "15 seconds";
                case ATI.Thirty: return "30 seconds";
                case ATI.Sixty: return "1 minute";
                case ATI.OneHundredTwenty: return "2 minutes";
                case ATI.OneHundredEighty: return "3 minutes";
                case ATI.ThreeHundred: return "5 minutes";
                case ATI.SixHundred: return "10 minutes";
                case ATI.TwelveHundred: return "20 minutes";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Returns the interval length in seconds, the number the member names spell out;
        /// ATI.TwelveHundred gives 1200. This is the only ATI method that returns a number, so
        /// arithmetic should use it rather than parse the Text string.
        /// </summary>
        public static int Val(this ATI time)
        {
            switch (time)
            {
                case ATI.One: return 1;
                case ATI.Two: return 2;
                case ATI.Three: return 3;
                case ATI.Five: return 5;
                case ATI.Ten: return 10;
                case ATI.Fifteen: return 15;
                case ATI.Thirty: return 30;
                case ATI.Sixty: return 60;
                case ATI.OneHundredTwenty: return 120;
                case ATI.OneHundredEighty: return 180;
                case ATI.ThreeHundred: return 300;
                case ATI.SixHundred: return 600;
                case ATI.TwelveHundred: return 1200;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Returns the unit label that goes with the member: "Seconds" up to Thirty and "Minutes"
        /// from Sixty on. The break falls exactly where Val reaches 60 and where Text starts
        /// writing minutes.
        /// </summary>
        public static string Time(this ATI time)
        {
            switch (time)
            {
                case ATI.One: return "Seconds";
                case ATI.Two: return "Seconds";
                case ATI.Three: return "Seconds";
                case ATI.Five: return "Seconds";
                case ATI.Ten: return "Seconds";
                case ATI.Fifteen: return "Seconds";
                case ATI.Thirty: return "Seconds";
                case ATI.Sixty: return "Minutes";
                case ATI.OneHundredTwenty: return "Minutes";
                case ATI.OneHundredEighty: return "Minutes";
                case ATI.ThreeHundred: return "Minutes";
                case ATI.SixHundred: return "Minutes";
                case ATI.TwelveHundred: return "Minutes";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Gives a lowercase spelled count with the noun, pluralised for every member except One;
        /// BTN.Three gives "three buttons". InlineTextUpper differs only by capitalising the first
        /// letter.
        /// </summary>
        public static string InlineText(this BTN btn)
        {
            switch (btn)
            {
                case BTN.One: return "one button";
                case BTN.Two: return "two buttons";
                case BTN.Three: return "three buttons";
                case BTN.Four: return "four buttons";
                case BTN.Five: return "five buttons";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + btn);
            }
        }
        /// <summary>
        /// Capitalised twin of InlineText for the start of a sentence. The two switches must be
        /// kept in step whenever BTN gains a member.
        /// </summary>
        public static string InlineTextUpper(this BTN btn)
        {
            switch (btn)
            {
                case BTN.One: return "One button";
                case BTN.Two: return "Two buttons";
                case BTN.Three: return "Three buttons";
                case BTN.Four: return "Four buttons";
                case BTN.Five: return "Five buttons";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + btn);
            }
        }
        /// <summary>
        /// Returns the count as a single digit string, which is exactly the text ToBTN accepts, so
        /// BTN.Four.Text().ToBTN() gives back BTN.Four.
        /// </summary>
        public static string Text(this BTN btn)
        {
            switch (btn)
            {
                case BTN.One: return "1";
                case BTN.Two: return "2";
                case BTN.Three: return "3";
                case BTN.Four: return "4";
                case BTN.Five: return "5";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + btn);
            }
        }
        /// <summary>
        /// Returns only the capitalised number word without the noun; BTN.Two gives "Two".
        /// </summary>
        public static string Number(this BTN btn)
        {
            switch (btn)
            {
                case BTN.One: return "One";
                case BTN.Two: return "Two";
                case BTN.Three: return "Three";
                case BTN.Four: return "Four";
                case BTN.Five: return "Five";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + btn);
            }
        }
        /// <summary>
        /// Parses a digit string back to BTN with an exact, case-sensitive match on "1" to "5".
        /// Inputs such as " 3", "03", "6" or a null string fall to the default and throw. A null
        /// shows as an empty value in the message, because concatenating null gives empty text.
        /// </summary>
        public static BTN ToBTN(this string btn)
        {
            switch (btn)
            {
                case "1": return BTN.One;
                case "2": return BTN.Two;
                case "3": return BTN.Three;
                case "4": return BTN.Four;
                case "5": return BTN.Five;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + btn);
            }
        }
        /// <summary>
        /// Short label for a card choice. The JLPT levels shrink to "N5" through "N1", Cat becomes
        /// "CATEGORIES" and H becomes "Hidden"; the rest match the member name.
        /// </summary>
        public static string Text(this CC cardChoice)
        {
            switch (cardChoice)
            {
                case CC.JLPT5: return "N5";
                case CC.JLPT4: return "N4";
                case CC.JLPT3: return "N3";
                case CC.JLPT2: return "N2";
                case CC.JLPT1: return "N1";
                case CC.JFBP1: return "JFBP1";
                case CC.JFBP2: return "JFBP2";
                case CC.JFBP3: return "JFBP3";
                case CC.Cat: return "CATEGORIES";
                case CC.F1: return "F1";
                case CC.F2: return "F2";
                case CC.F3: return "F3";
                case CC.F4: return "F4";
                case CC.F5: return "F5";
                case CC.H: return "Hidden";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cardChoice);
            }
        }
        /// <summary>
        /// Differs from Text only for the five JLPT members, which keep the "JLPT " prefix:
        /// CC.JLPT3 gives "JLPT N3" here but "N3" from Text.
        /// </summary>
        public static string Text0(this CC cardChoice)
        {
            switch (cardChoice)
            {
                case CC.JLPT5: return "JLPT N5";
                case CC.JLPT4: return "JLPT N4";
                case CC.JLPT3: return "JLPT N3";
                case CC.JLPT2: return "JLPT N2";
                case CC.JLPT1: return "JLPT N1";
                case CC.JFBP1: return "JFBP1";
                case CC.JFBP2: return "JFBP2";
                case CC.JFBP3: return "JFBP3";
                case CC.Cat: return "CATEGORIES";
                case CC.F1: return "F1";
                case CC.F2: return "F2";
                case CC.F3: return "F3";
                case CC.F4: return "F4";
                case CC.F5: return "F5";
                case CC.H: return "Hidden";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cardChoice);
            }
        }
        /// <summary>
        /// Full title of the set. The JLPT levels and JFBP members are spelled out, and F1 to F5
        /// become "Favorites 1" to "Favorites 5".
        /// </summary>
        public static string Text1(this CC cardChoice)
        {
            switch (cardChoice)
            {
                case CC.JLPT5: return "Japanese Language Proficiency Test Level N5";
                case CC.JLPT4: return "Japanese Language Proficiency Test Level N4";
                case CC.JLPT3: return "Japanese Language Proficiency Test Level N3";
                case CC.JLPT2: return "Japanese Language Proficiency Test Level N2";
                case CC.JLPT1: return "Japanese Language Proficiency Test Level N1";
                case CC.JFBP1: return "Japanese for Busy People 1";
                case CC.JFBP2: return "Japanese for Busy People 2";
                case CC.JFBP3: return "Japanese for Busy People 3";
                case CC.Cat: return "Categories";
                case CC.F1: return "Favorites 1";
                case CC.F2: return "Favorites 2";
                case CC.F3: return "Favorites 3";
                case CC.F4: return "Favorites 4";
                case CC.F5: return "Favorites 5";
                case CC.H: return "Hidden";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cardChoice);
            }
        }
        /// <summary>
        /// Sentence describing where the set's cards come from. F1 to F5 name their group by the
        /// member name followed by a heart, while H describes the user's Hidden tag.
        /// </summary>
        public static string Text2(this CC cardChoice)
        {
            switch (cardChoice)
            {
                case CC.JLPT5: return "Cards from words in JLPT N5 tests";
                case CC.JLPT4: return "Cards from words in JLPT N4 tests";
                case CC.JLPT3: return "Cards from words in JLPT N3 tests";
                case CC.JLPT2: return "Cards from words in JLPT N2 tests";
                case CC.JLPT1: return "Cards from words in JLPT N1 tests";
                case CC.JFBP1: return "Cards from words in the book Japanese for Busy People 1";
                case CC.JFBP2: return "Cards from words in the book Japanese for Busy People 2";
                case CC.JFBP3: return "Cards from words in the book Japanese for Busy People 3";
                case CC.Cat: return "Cards from words in Category groups";
                case CC.F1: return "Cards you tagged as included in your F1 ♡ group";
                case CC.F2: return "Cards you tagged as included in your F2 ♡ group";
                case CC.F3: return "Cards you tagged as included in your F3 ♡ group";
                case CC.F4: return "Cards you tagged as included in your F4 ♡ group";
                case CC.F5: return "Cards you tagged as included in your F5 ♡ group";
                case CC.H: return "Cards you have tagged as Hidden";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cardChoice);
            }
        }
        /// <summary>
        /// Maps each card choice to its group name. The strings are exactly those CCS.Text returns
        /// ("JLPT", "JFBP", "Categories", "User"), so a result can be compared with a CCS value's
        /// Text. F1 to F5 and H all fall under "User".
        /// </summary>
        public static string Ccs(this CC cardChoice)
        {
            switch (cardChoice)
            {
                case CC.JLPT5: return "JLPT";
                case CC.JLPT4: return "JLPT";
                case CC.JLPT3: return "JLPT";
                case CC.JLPT2: return "JLPT";
                case CC.JLPT1: return "JLPT";
                case CC.JFBP1: return "JFBP";
                case CC.JFBP2: return "JFBP";
                case CC.JFBP3: return "JFBP";
                case CC.Cat: return "Categories";
                case CC.F1: return "User";
                case CC.F2: return "User";
                case CC.F3: return "User";
                case CC.F4: return "User";
                case CC.F5: return "User";
                case CC.H: return "User";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cardChoice);
            }
        }
        /// <summary>
        /// True only for F1 through F5. H is also a "User" group in Ccs but returns false here, so
        /// IsFavorite and Ccs cannot stand in for each other.
        /// </summary>
        public static bool IsFavorite(this CC cardChoice)
        {
            switch (cardChoice)
            {
                case CC.JLPT5: return false;
                case CC.JLPT4: return false;
                case CC.JLPT3: return false;
                case CC.JLPT2: return false;
                case CC.JLPT1: return false;
                case CC.JFBP1: return false;
                case CC.JFBP2: return false;
                case CC.JFBP3: return false;
                case CC.Cat: return false;
                case CC.F1: return true;
                case CC.F2: return true;
                case CC.F3: return true;
                case CC.F4: return true;
                case CC.F5: return true;
                case CC.H: return false;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cardChoice);
            }
        }
        /// <summary>
        /// Empty-set message for the user-tagged groups only. Every other card choice, including
        /// each JLPT, JFBP and Cat member, throws, so callers must first check for F1 to F5 or
        /// CC.H.
        /// </summary>
        public static string NoCards(this CC cardChoice)
        {
            switch (cardChoice)
            {
                // Concatenating the enum inserts its member name, so CC.F2 yields a message that
                // names "F2" twice: once as the collection and once as the button to click. The F1
                // to F5 lines differ only through that name.
                case CC.F1: return "You didn’t yet tag any cards as belonging to your " + cardChoice + " collection.To add a card to this group go to any other card set that has cards, click the > arrow and on the next screen click the " + cardChoice + " button. When you return to this screen you will then see a card set with that card inside it.";
                case CC.F2: return "You didn’t yet tag any cards as belonging to your " + cardChoice + " collection.To add a card to this group go to any other card set that has cards, click the > arrow and on the next screen click the " + cardChoice + " button. When you return to this screen you will then see a card set with that card inside it.";
                case CC.F3: return "You didn’t yet tag any cards as belonging to your " + cardChoice + " collection.To add a card to this group go to any other card set that has cards, click the > arrow and on the next screen click the " + cardChoice + " button. When you return to this screen you will then see a card set with that card inside it.";
                case CC.F4: return "You didn’t yet tag any cards as belonging to your " + cardChoice + " collection.To add a card to this group go to any other card set that has cards, click the > arrow and on the next screen click the " + cardChoice + " button. When you return to this screen you will then see a card set with that card inside it.";
                case CC.F5: return "You didn’t yet tag any cards as belonging to your " + cardChoice + " collection.To add a card to this group go to any other card set that has cards, click the > arrow and on the next screen click the " + cardChoice + " button. When you return to this screen you will then see a card set with that card inside it.";
                // The hidden set gets its own wording and names the H button literally instead of
                // through the enum value.
                case CC.H: return "You didn’t yet tag any cards as hidden. To hide a card go to any other card set that has cards, click the > arrow and on the next screen click the H button. When you return to this screen you will then see a card set with that card inside it.";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cardChoice);
            }
        }
        /// <summary>
        /// Group names for CCS, identical to the strings Ccs produces for the CC values in each
        /// group.
        /// </summary>
        public static string Text(this CCS ccs)
        {
            switch (ccs)
            {
                case CCS.Jlpt: return "JLPT";
                case CCS.Jfbp: return "JFBP";
                case CCS.Categories: return "Categories";
                case CCS.User: return "User";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + ccs);
            }
        }
        /// <summary>
        /// Display text for the card order, the same strings ToCardOrder parses. FirstToLast and
        /// LastToFirst are shown as the sample sequences "1, 2, 3" and "3, 2, 1" rather than as
        /// words.
        /// </summary>
        public static string Text(this CO cardOrder)
        {
            switch (cardOrder)
            {
                case CO.Random: return "Random";
                case CO.FirstToLast: return "1, 2, 3";
                case CO.LastToFirst: return "3, 2, 1";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cardOrder);
            }
        }
        /// <summary>
        /// Exact, case-sensitive inverse of Text(CO). The separators must be a comma followed by
        /// one space, so "1,2,3" or "random" throws.
        /// </summary>
        public static CO ToCardOrder(this string cardOrder)
        {
            switch (cardOrder)
            {
                case "Random": return CO.Random;
                case "1, 2, 3": return CO.FirstToLast;
                case "3, 2, 1": return CO.LastToFirst;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cardOrder);
            }
        }
        /// <summary>
        /// Each of the three predicates that follow is true for exactly one CO member. An undefined
        /// value makes them throw rather than return false.
        /// </summary>
        public static bool IsRandom(this CO co)
        {
            switch (co)
            {
                case CO.Random: return true;
                case CO.FirstToLast: return false;
                case CO.LastToFirst: return false;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + co);
            }
        }
        /// <summary>
        /// True only for CO.FirstToLast; Random and LastToFirst both return false.
        /// </summary>
        public static bool FirstToLast(this CO co)
        {
            switch (co)
            {
                case CO.Random: return false;
                case CO.FirstToLast: return true;
                case CO.LastToFirst: return false;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + co);
            }
        }
        /// <summary>
        /// True only for CO.LastToFirst; together with IsRandom and FirstToLast this covers every
        /// defined order once.
        /// </summary>
        public static bool IsLastToFirst(this CO co)
        {
            switch (co)
            {
                case CO.Random: return false;
                case CO.FirstToLast: return false;
                case CO.LastToFirst: return true;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + co);
            }
        }
        /// <summary>
        /// Full sentence explaining which cards a visibility mode shows. ExcludeHidden drops the
        /// cards tagged Hidden, IncludeHidden shows every card, and Hidden shows only the tagged
        /// ones.
        /// </summary>
        public static string VisibilityMessage(this CVM cvm)
        {
            switch (cvm)
            {
                case CVM.ExcludeHidden: return "All cards in the deck will be shown to you except those you marked as Hidden";
                case CVM.IncludeHidden: return "All cards in the deck will be shown to you";
                case CVM.Hidden: return "Only cards that you identified as Hidden will be shown to you";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cvm);
            }
        }
        /// <summary>
        /// Three label lengths for the same CVM values follow; for ExcludeHidden they are "Exclude
        /// Hidden", "Excluding Hidden" and "Exc Hdn". A new CVM member needs a case in all three
        /// and in VisibilityMessage.
        /// </summary>
        public static string Text(this CVM cvm)
        {
            switch (cvm)
            {
                case CVM.ExcludeHidden: return "Exclude Hidden";
                case CVM.IncludeHidden: return "Include Hidden";
                case CVM.Hidden: return "Hidden";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cvm);
            }
        }
        /// <summary>
        /// The Hidden member reads "Hidden Only" here, while Text gives plain "Hidden".
        /// </summary>
        public static string TextPlus(this CVM cvm)
        {
            switch (cvm)
            {
                case CVM.ExcludeHidden: return "Excluding Hidden";
                case CVM.IncludeHidden: return "Including Hidden";
                case CVM.Hidden: return "Hidden Only";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cvm);
            }
        }
        /// <summary>
        /// Abbreviated labels; Hidden becomes "Hdn Only", keeping the "Only" that TextPlus adds.
        /// </summary>
        public static string TextShort(this CVM cvm)
        {
            switch (cvm)
            {
                case CVM.ExcludeHidden: return "Exc Hdn";
                case CVM.IncludeHidden: return "Inc Hdn";
                case CVM.Hidden: return "Hdn Only";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + cvm);
            }
        }
        /// <summary>
        /// Dark-theme names, identical to the text ToDarkMode parses. Renaming one here without
        /// changing it there makes the round trip throw.
        /// </summary>
        public static string Text(this DM theme)
        {
            switch (theme)
            {
                case DM.Evening:  return "Evening";
                case DM.Midnight: return "Midnight";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + theme);
            }
        }
        /// <summary>
        /// Describes each dark theme's colours. Evening keeps card words white on dark, while
        /// Midnight shows them black on a white card.
        /// </summary>
        public static string LongText(this DM theme)
        {
            switch (theme)
            {
                case DM.Evening: return "White text on dark; card words appear in white text on dark.";
                case DM.Midnight: return "Grey text on dark; card words appear in black text on white.";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + theme);
            }
        }
        /// <summary>
        /// Case-sensitive inverse of Text(DM); "evening" or a null string throws.
        /// </summary>
        public static DM ToDarkMode(this string theme)
        {
            switch (theme)
            {
                case "Evening":  return DM.Evening;
                case "Midnight": return DM.Midnight;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + theme);
            }
        }
        /// <summary>
        /// Plural category name, which is also the exact text TOFB accepts.
        /// </summary>
        public static string Text(this FB feedback)
        {
            switch (feedback)
            {
                case FB.Suggestions: return "Suggestions";
                case FB.Issues: return "Issues";
                case FB.Questions: return "Questions";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + feedback);
            }
        }
        /// <summary>
        /// Singular form of the same categories, for wording about a single item.
        /// </summary>
        public static string SingleText(this FB feedback)
        {
            switch (feedback)
            {
                case FB.Suggestions: return "Suggestion";
                case FB.Issues: return "Issue";
                case FB.Questions: return "Question";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + feedback);
            }
        }
        /// <summary>
        /// Confirmation shown after a successful submission. Each string starts and ends with a
        /// newline, so callers get spacing around it without adding their own.
        /// </summary>
        public static string Submitted(this FB feedback)
        {
            switch (feedback)
            {
                case FB.Suggestions: return "\nThank you for submitting your suggestion\n";
                case FB.Issues: return "\nThank you for submitting your issue, we'll review this and try to resolve your concern\n";
                case FB.Questions: return "\nThank you for submitting your question, we'll review this and get back to you\n";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + feedback);
            }
        }
        /// <summary>
        /// Message for feedback that was entered but not yet submitted. It says the item will be
        /// uploaded the next time the application is opened with an internet connection. Like
        /// Submitted it is wrapped in newlines, and it also has a blank line between its two
        /// sentences.
        /// </summary>
        public static string NotSubmitted(this FB feedback)
        {
            switch (feedback)
            {
                case FB.Suggestions: return "\nThank you for entering your suggestion.\n\nWhen you next connect to the internet and open the application then the suggestion will be uploaded to us\n";
                case FB.Issues: return "\nThank you for submitting your issue.\n\nWhen you next connect to the internet and open the application then the issue will be uploaded to us so that we can review it and try to resolve your concern\n";
                case FB.Questions: return "\nThank you for submitting your question.\n\nWhen you next connect to the internet and open the application then the question will be uploaded to us so that we can review it and get back to you\n";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + feedback);
            }
        }
        /// <summary>
        /// Inverse of Text(FB), matching only the plural forms; "Suggestion" without the final s
        /// throws.
        /// </summary>
        public static FB TOFB(this string Feedback)
        {
            switch (Feedback)
            {
                case "Suggestions": return FB.Suggestions;
                case "Issues": return FB.Issues;
                case "Questions": return FB.Questions;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + Feedback);
            }
        }
        /// <summary>
        /// The member GO.Yeah is shown as "Year".
        /// </summary>
        public static string Text(this GO goal)
        {
            switch (goal)
            {
                case GO.Day: return "Day";
                case GO.Week: return "Week";
                case GO.Month: return "Month";
                case GO.Yeah: return "Year";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + goal);
            }
        }
        /// <summary>
        /// One-letter form of the same goals; GO.Week gives "W" and GO.Yeah gives "Y".
        /// </summary>
        public static string ShortText(this GO goal)
        {
            switch (goal)
            {
                case GO.Day: return "D";
                case GO.Week: return "W";
                case GO.Month: return "M";
                case GO.Yeah: return "Y";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + goal);
            }
        }
        /// <summary>
        /// True for the six members whose phrase side is English and false for the eight whose
        /// phrase side is Romaji, Kana or Kanji. This agrees with Phrase returning "English" for
        /// exactly those six.
        /// </summary>
        public static bool English(this LANG lang)
        {
            switch (lang)
            {
                case LANG.EnglishRomajiKanaKanji: return true;
                case LANG.EnglishRomajiKana: return true;
                case LANG.EnglishRomaji: return true;
                case LANG.EnglishKanaKanji: return true;
                case LANG.EnglishKana: return true;
                case LANG.EnglishKanji: return true;
                case LANG.RomajiEnglish: return false;
                case LANG.RomajiKana: return false;
                case LANG.KanaRomajiEnglish: return false;
                case LANG.KanaRomaji: return false;
                case LANG.KanaEnglish: return false;
                case LANG.KanjiKanaEnglish: return false;
                case LANG.KanaAndKanjiRomajiEnglish: return false;
                case LANG.KanaAndKanjiEnglish: return false;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + lang);
            }
        }
        /// <summary>
        /// Names the side shown as the meaning, which is what remains after the phrase side. For
        /// example, KanaRomajiEnglish gives "Romaji and English" and KanjiKanaEnglish gives "Kana
        /// and English".
        /// </summary>
        public static string Meaning(this LANG lang)
        {
            switch (lang)
            {
                case LANG.EnglishRomajiKanaKanji: return "Romaji, Kana and Kanji";
                case LANG.EnglishRomajiKana: return "Romaji and Kana";
                case LANG.EnglishRomaji: return "Romaji";
                case LANG.EnglishKanaKanji: return "Kana and Kanji";
                case LANG.EnglishKana: return "Kana";
                case LANG.EnglishKanji: return "Kanji";
                case LANG.RomajiEnglish: return "English";
                case LANG.RomajiKana: return "Kana";
                case LANG.KanaRomajiEnglish: return "Romaji and English";
                case LANG.KanaRomaji: return "Romaji";
                case LANG.KanaEnglish: return "English";
                case LANG.KanjiKanaEnglish: return "Kana and English";
                case LANG.KanaAndKanjiRomajiEnglish: return "Romaji and English";
                case LANG.KanaAndKanjiEnglish: return "English";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + lang);
            }
        }
        /// <summary>
        /// Names the side shown as the phrase. Both KanaAndKanji members return "Kanji" here,
        /// although GetTextDescription calls that side "Kana and Kanji".
        /// </summary>
        public static string Phrase(this LANG lang)
        {
            switch (lang)
            {
                case LANG.EnglishRomajiKanaKanji: return "English";
                case LANG.EnglishRomajiKana: return "English";
                case LANG.EnglishRomaji: return "English";
                case LANG.EnglishKanaKanji: return "English";
                case LANG.EnglishKana: return "English";
                case LANG.EnglishKanji: return "English";
                case LANG.RomajiEnglish: return "Romaji";
                case LANG.RomajiKana: return "Romaji";
                case LANG.KanaRomajiEnglish: return "Kana";
                case LANG.KanaRomaji: return "Kana";
                case LANG.KanaEnglish: return "Kana";
                case LANG.KanjiKanaEnglish: return "Kanji";
                case LANG.KanaAndKanjiRomajiEnglish: return "Kanji";
                case LANG.KanaAndKanjiEnglish: return "Kanji";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + lang);
            }
        }
        /// <summary>
        /// Compact sample glyphs, with the phrase side left of the colon and the meaning side right
        /// of it. In most entries "a" stands for English, "ā" for Romaji, "あ" for Kana and "日" for
        /// Kanji, so KanaEnglish gives "あ : a".
        /// </summary>
        public static string ShortText(this LANG lang)
        {
            switch (lang)
            {
                case LANG.EnglishRomajiKanaKanji: return "a : ā あ 日";
                case LANG.EnglishRomajiKana: return "a : ā あ";
                case LANG.EnglishRomaji: return "a : ā";
                case LANG.EnglishKanaKanji: return "a : あ 日";
                case LANG.EnglishKana: return "a : あ";
                case LANG.EnglishKanji: return "a : 日";
                case LANG.RomajiEnglish: return "ā : Aa";
                case LANG.RomajiKana: return "ā : あ";
                case LANG.KanaRomajiEnglish: return "あ : ā a";
                case LANG.KanaRomaji: return "あ : ā";
                case LANG.KanaEnglish: return "あ : a";
                case LANG.KanjiKanaEnglish: return "日 : あ a";
                case LANG.KanaAndKanjiRomajiEnglish: return "あ 日 : ā a";
                case LANG.KanaAndKanjiEnglish: return "あ 日 : a";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + lang);
            }
        }
        /// <summary>
        /// Gives the same pairing as ShortText in words, with the phrase languages before the
        /// colon; EnglishKanaKanji gives "English : Kana Kanji".
        /// </summary>
        public static string Text(this LANG lang)
        {
            switch (lang)
            {
                case LANG.EnglishRomajiKanaKanji: return "English : Romaji Kana Kanji";
                case LANG.EnglishRomajiKana: return "English : Romaji Kana";
                case LANG.EnglishRomaji: return "English : Romaji";
                case LANG.EnglishKanaKanji: return "English : Kana Kanji";
                case LANG.EnglishKana: return "English : Kana";
                case LANG.EnglishKanji: return "English : Kanji";
                case LANG.RomajiEnglish: return "Romaji : English";
                case LANG.RomajiKana: return "Romaji : Kana";
                case LANG.KanaRomajiEnglish: return "Kana : Romaji English";
                case LANG.KanaRomaji: return "Kana : Romaji";
                case LANG.KanaEnglish: return "Kana : English";
                case LANG.KanjiKanaEnglish: return "Kanji : Kana English";
                case LANG.KanaAndKanjiRomajiEnglish: return "Kana Kanji : Romaji English";
                case LANG.KanaAndKanjiEnglish: return "Kana Kanji : English";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + lang);
            }
        }
        /// <summary>
        /// Returns the one-sentence description built by GetTextDescription, without the Kanji
        /// note.
        /// </summary>
        public static string TextDescription(this LANG lang)
        {
            return GetTextDescription(lang);
        }
        /// <summary>
        /// Appends a note about missing Kanji whenever the description mentions Kanji on either
        /// side. The check is a case-sensitive substring test on the built sentence, so rewording
        /// GetTextDescription changes which values get the note.
        /// </summary>
        public static string TextLongDescription(this LANG lang)
        {
            string s = GetTextDescription(lang);
            // For EnglishKanji the sentence ends "the meaning will appear in Kanji." and gets the
            // note; for KanaRomaji it contains no "Kanji" and is returned unchanged.
            bool b = s.Contains("Kanji");
            return s + (b ? " If there is no Kanji then it will either not be shown, or a Kana equivalent will be substituted." : "");
        }
        /// <summary>
        /// Builds the description through SetMsg, with the phrase side as the first argument and
        /// the meaning side as the second. The second argument equals the string Meaning returns
        /// for every member, so the two switches must change together.
        /// </summary>
        private static string GetTextDescription(LANG lang)
        {
            switch (lang)
            {
                case LANG.EnglishRomajiKanaKanji: return SetMsg("English", "Romaji, Kana and Kanji");
                case LANG.EnglishRomajiKana: return SetMsg("English", "Romaji and Kana");
                case LANG.EnglishRomaji: return SetMsg("English", "Romaji");
                case LANG.EnglishKanaKanji: return SetMsg("English", "Kana and Kanji");
                case LANG.EnglishKana: return SetMsg("English", "Kana");
                case LANG.EnglishKanji: return SetMsg("English", "Kanji");
                case LANG.RomajiEnglish: return SetMsg("Romaji", "English");
                case LANG.RomajiKana: return SetMsg("Romaji", "Kana");
                case LANG.KanaRomajiEnglish: return SetMsg("Kana", "Romaji and English");
                case LANG.KanaRomaji: return SetMsg("Kana", "Romaji");
                case LANG.KanaEnglish: return SetMsg("Kana", "English");
                case LANG.KanjiKanaEnglish: return SetMsg("Kanji", "Kana and English");
                case LANG.KanaAndKanjiRomajiEnglish: return SetMsg("Kana and Kanji", "Romaji and English");
                case LANG.KanaAndKanjiEnglish: return SetMsg("Kana and Kanji", "English");
                default: throw new InvalidEnumArgumentException("Unhandled value: " + lang);
            }
        }
        /// <summary>
        /// Fills a fixed sentence template; ("Kana", "English") gives "The phrase will appear in
        /// Kana and the meaning will appear in English." It checks nothing, so a null argument
        /// simply drops out as empty text.
        /// </summary>
        public static string SetMsg(string m1, string m2)
        {
            return "The phrase will appear in " + m1 + " and the meaning will appear in " + m2 + ".";
        }
        /// <summary>
        /// Light-theme names, identical to the strings ToLightMode parses. The capital L in
        /// "DayLight" is part of the exact match.
        /// </summary>
        public static string Text(this LM theme)
        {
            switch (theme)
            {
                case LM.DayLight: return "DayLight";
                case LM.Afternoon: return "Afternoon";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + theme);
            }
        }
        /// <summary>
        /// Colour description for each light theme, the counterpart of LongText for DM. Afternoon
        /// puts card words on light grey instead of white.
        /// </summary>
        public static string LongText(this LM theme)
        {
            switch (theme)
            {
                case LM.DayLight: return "Black text on white; card words in black text on white.";
                case LM.Afternoon: return "Grey text on light grey; card words in black text on light grey.";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + theme);
            }
        }
        /// <summary>
        /// Case-sensitive inverse of Text(LM); "Daylight" or "afternoon" throws.
        /// </summary>
        public static LM ToLightMode(this string theme)
        {
            switch (theme)
            {
                case "DayLight": return LM.DayLight;
                case "Afternoon": return LM.Afternoon;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + theme);
            }
        }
        /// <summary>
        /// Each of the three predicates that follow is true for one mode. MO.Anki makes all three
        /// false, so code that branches on them must handle Anki separately.
        /// </summary>
        public static bool IsLearn(this MO mode)
        {
            switch (mode)
            {
                case MO.Learn: return true;
                case MO.Practice: return false;
                case MO.Quiz: return false;
                case MO.Anki: return false;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + mode);
            }
        }
        /// <summary>
        /// True only for MO.Practice; Anki returns false here as in the other two predicates.
        /// </summary>
        public static bool IsPractice(this MO mode)
        {
            switch (mode)
            {
                case MO.Learn: return false;
                case MO.Practice: return true;
                case MO.Quiz: return false;
                case MO.Anki: return false;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + mode);
            }
        }
        /// <summary>
        /// True only for MO.Quiz.
        /// </summary>
        public static bool IsQuiz(this MO mode)
        {
            switch (mode)
            {
                case MO.Learn: return false;
                case MO.Practice: return false;
                case MO.Quiz: return true;
                case MO.Anki: return false;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + mode);
            }
        }
        /// <summary>
        /// The mode names equal the member names and are exactly what ToMode parses.
        /// </summary>
        public static string Text(this MO mode)
        {
            switch (mode)
            {
                case MO.Learn: return "Learn";
                case MO.Practice: return "Practice";
                case MO.Quiz: return "Quiz";
                case MO.Anki: return "Anki";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + mode);
            }
        }
        /// <summary>
        /// Inverse of Text(MO); any other string, including null or "learn", throws.
        /// </summary>
        public static MO ToMode(this string mode)
        {
            switch (mode)
            {
                case "Learn": return MO.Learn;
                case "Practice": return MO.Practice;
                case "Quiz": return MO.Quiz;
                case "Anki": return MO.Anki;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + mode);
            }
        }
        /// <summary>
        /// Labels for the two history measures; BtnCount is shown as "Button Clicks".
        /// </summary>
        public static string Text(this HV hv)
        {
            switch (hv)
            {
                case HV.CardViews: return "Card Views";
                case HV.BtnCount: return "Button Clicks";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + hv);
            }
        }
        /// <summary>
        /// Three conversions of the same two members follow: Text gives "On" or "Off", ToBool gives
        /// true or false, and ToInt gives 1 or 0. Each throws for an undefined value instead of
        /// treating it as Off.
        /// </summary>
        public static string Text(this ONOFF onOff)
        {
            switch (onOff)
            {
                case ONOFF.On: return "On";
                case ONOFF.Off: return "Off";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + onOff);
            }
        }
        public static bool ToBool(this ONOFF onOff)
        {
            switch (onOff)
            {
                case ONOFF.On: return true;
                case ONOFF.Off: return false;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + onOff);
            }
        }
        public static int ToInt(this ONOFF onOff)
        {
            switch (onOff)
            {
                case ONOFF.On: return 1;
                case ONOFF.Off: return 0;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + onOff);
            }
        }
        /// <summary>
        /// Inverse of Text(ONOFF), matching only "On" and "Off" exactly; "on", "1" or "true" throw.
        /// </summary>
        public static ONOFF ToONOFF(this string onOff)
        {
            switch (onOff)
            {
                case "On": return ONOFF.On;
                case "Off": return ONOFF.Off;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + onOff);
            }
        }
        /// <summary>
        /// Unlike the other switches, this one never throws. F1 to F5 keep their names and the
        /// single-letter members get words, while every other value, including one cast from an
        /// undefined integer, returns "Score".
        /// </summary>
        public static string Text(this PHRASE col)
        {
            switch (col)
            {
                case PHRASE.F1: return "F1";
                case PHRASE.F2: return "F2";
                case PHRASE.F3: return "F3";
                case PHRASE.F4: return "F4";
                case PHRASE.F5: return "F5";
                case PHRASE.H: return "Hidden";
                case PHRASE.P: return "Points";
                case PHRASE.V: return "Viewed";
                case PHRASE.S: return "Selected";
                default: return "Score";
            }
        }
        /// <summary>
        /// PRM labels, which are the exact text ToPRM parses.
        /// </summary>
        public static string Text(this PRM prm)
        {
            switch (prm)
            {
                case PRM.All: return "All";
                case PRM.Random: return "Random";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + prm);
            }
        }
        /// <summary>
        /// Inverse of Text(PRM); only "All" and "Random" match, case-sensitively.
        /// </summary>
        public static PRM ToPRM(this string prm)
        {
            switch (prm)
            {
                case "All": return PRM.All;
                case "Random": return PRM.Random;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + prm);
            }
        }
        /// <summary>
        /// PRT adds Never and hour steps to a scale of seconds and minutes. Never reads "never"
        /// here and "Never" in Text.
        /// </summary>
        public static string InlineText(this PRT time)
        {
            switch (time)
            {
                case PRT.Never: return "never";
                case PRT.FiveSeconds: return "five seconds";
                case PRT.TenSeconds: return "ten seconds";
                case PRT.TwentySeconds: return "twenty seconds";
                case PRT.OneMin: return "one minute";
                case PRT.TwoMins: return "two minutes";
                case PRT.FiveMins: return "five minutes";
                case PRT.TenMins: return "ten minutes";
                case PRT.TwentyMins: return "twenty minutes";
                case PRT.OneHour: return "one hour";
                case PRT.TwoHours: return "two hours";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Digit form of the same periods; OneHour gives "1 hour" and TwoHours gives "2 hours".
        /// </summary>
        public static string Text(this PRT time)
        {
            switch (time)
            {
                case PRT.Never: return "Never";
                case PRT.FiveSeconds: return "5 seconds";
                case PRT.TenSeconds: return "10 seconds";
                case PRT.TwentySeconds: return "20 seconds";
                case PRT.OneMin: return "1 minute";
                case PRT.TwoMins: return "2 minutes";
                case PRT.FiveMins: return "5 minutes";
                case PRT.TenMins: return "10 minutes";
                case PRT.TwentyMins: return "20 minutes";
                case PRT.OneHour: return "1 hour";
                case PRT.TwoHours: return "2 hours";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Returns the period in seconds; OneHour gives 3600 and TwoHours gives 7200. Never gives
        /// 0, the only zero in the table.
        /// </summary>
        public static int Val(this PRT time)
        {
            switch (time)
            {
                case PRT.Never: return 0;
                case PRT.FiveSeconds: return 5;
                case PRT.TenSeconds: return 10;
                case PRT.TwentySeconds: return 20;
                case PRT.OneMin: return 60;
                case PRT.TwoMins: return 120;
                case PRT.FiveMins: return 300;
                case PRT.TenMins: return 600;
                case PRT.TwentyMins: return 1200;
                case PRT.OneHour: return 3600;
                case PRT.TwoHours: return 7200;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Unit label per member: "Seconds" below 60, "Minutes" from OneMin to TwentyMins and
        /// "Hours" from OneHour. Never, whose Val is 0, is labelled "Seconds".
        /// </summary>
        public static string Time(this PRT time)
        {
            switch (time)
            {
                case PRT.Never: return "Seconds";
                case PRT.FiveSeconds: return "Seconds";
                case PRT.TenSeconds: return "Seconds";
                case PRT.TwentySeconds: return "Seconds";
                case PRT.OneMin: return "Minutes";
                case PRT.TwoMins: return "Minutes";
                case PRT.FiveMins: return "Minutes";
                case PRT.TenMins: return "Minutes";
                case PRT.TwentyMins: return "Minutes";
                case PRT.OneHour: return "Hours";
                case PRT.TwoHours: return "Hours";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// PT labels equal the member names and are the strings ToPhrase parses.
        /// </summary>
        public static string Text(this PT phraseType)
        {
            switch (phraseType)
            {
                case PT.English: return "English";
                case PT.Romaji: return "Romaji";
                case PT.Kana: return "Kana";
                case PT.Kanji: return "Kanji";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + phraseType);
            }
        }
        /// <summary>
        /// Inverse of Text(PT) and case-sensitive, so "kana" throws.
        /// </summary>
        public static PT ToPhrase(this string phraseType)
        {
            switch (phraseType)
            {
                case "English": return PT.English;
                case "Romaji": return PT.Romaji;
                case "Kana": return PT.Kana;
                case "Kanji": return PT.Kanji;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + phraseType);
            }
        }
        /// <summary>
        /// PTI repeats the ATI scale member for member. InlineText, Text, Val and Time below return
        /// the same values as their ATI counterparts, so a change to one scale is not carried over
        /// to the other.
        /// </summary>
        public static string InlineText(this PTI time)
        {
            switch (time)
            {
                case PTI.One: return "one second";
                case PTI.Two: return "two seconds";
                case PTI.Three: return "three seconds";
                case PTI.Five: return "five seconds";
                case PTI.Ten: return "ten seconds";
                case PTI.Fifteen: return "fifteen seconds";
                case PTI.Thirty: return "thirty seconds";
                case PTI.Sixty: return "one minute";
                case PTI.OneHundredTwenty: return "two minutes";
                case PTI.OneHundredEighty: return "three minutes";
                case PTI.ThreeHundred: return "five minutes";
                case PTI.SixHundred: return "ten minutes";
                case PTI.TwelveHundred: return "twenty minutes";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Digit form of the PTI durations; PTI.OneHundredEighty gives "3 minutes".
        /// </summary>
        public static string Text(this PTI time)
        {
            switch (time)
            {
                case PTI.One: return "1 second";
                case PTI.Two: return "2 seconds";
                case PTI.Three: return "3 seconds";
                case PTI.Five: return "5 seconds";
                case PTI.Ten: return "10 seconds";
                case PTI.Fifteen: return "15 seconds";
                case PTI.Thirty: return "30 seconds";
                case PTI.Sixty: return "1 minute";
                case PTI.OneHundredTwenty: return "2 minutes";
                case PTI.OneHundredEighty: return "3 minutes";
                case PTI.ThreeHundred: return "5 minutes";
                case PTI.SixHundred: return "10 minutes";
                case PTI.TwelveHundred: return "20 minutes";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Seconds for each PTI member; PTI.Thirty gives 30 and PTI.SixHundred gives 600.
        /// </summary>
        public static int Val(this PTI time)
        {
            switch (time)
            {
                case PTI.One: return 1;
                case PTI.Two: return 2;
                case PTI.Three: return 3;
                case PTI.Five: return 5;
                case PTI.Ten: return 10;
                case PTI.Fifteen: return 15;
                case PTI.Thirty: return 30;
                case PTI.Sixty: return 60;
                case PTI.OneHundredTwenty: return 120;
                case PTI.OneHundredEighty: return 180;
                case PTI.ThreeHundred: return 300;
                case PTI.SixHundred: return 600;
                case PTI.TwelveHundred: return 1200;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Unit label that switches from "Seconds" to "Minutes" at Sixty, where Val reaches 60.
        /// </summary>
        public static string Time(this PTI time)
        {
            switch (time)
            {
                case PTI.One: return "Seconds";
                case PTI.Two: return "Seconds";
                case PTI.Three: return "Seconds";
                case PTI.Five: return "Seconds";
                case PTI.Ten: return "Seconds";
                case PTI.Fifteen: return "Seconds";
                case PTI.Thirty: return "Seconds";
                case PTI.Sixty: return "Minutes";
                case PTI.OneHundredTwenty: return "Minutes";
                case PTI.OneHundredEighty: return "Minutes";
                case PTI.ThreeHundred: return "Minutes";
                case PTI.SixHundred: return "Minutes";
                case PTI.TwelveHundred: return "Minutes";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Lowercase scoring label for running text. SCO has no Text method or parser in this
        /// class.
        /// </summary>
        public static string InlineText(this SCO time)
        {
            switch (time)
            {
                case SCO.Points: return "points";
                case SCO.Time: return "time";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Running, Paused and Stopped compare with == and so return false for an undefined STATUS
        /// value. IsRunning, IsPaused and IsStopped below throw for such a value instead.
        /// </summary>
        public static bool Running(this STATUS status)
        {
            return status == STATUS.Running;
        }
        /// <summary>
        /// True only when status equals STATUS.Paused.
        /// </summary>
        public static bool Paused(this STATUS status)
        {
            return status == STATUS.Paused;
        }
        /// <summary>
        /// True only when status equals STATUS.Stopped.
        /// </summary>
        public static bool Stopped(this STATUS status)
        {
            return status == STATUS.Stopped;
        }
        /// <summary>
        /// Switch-based twin of Running that rejects undefined values by throwing.
        /// </summary>
        public static bool IsRunning(this STATUS status)
        {
            switch (status)
            {
                case STATUS.Paused: return false;
                case STATUS.Running: return true;
                case STATUS.Stopped: return false;
                default: throw new InvalidEnumArgumentException("Unhandled value");
            }
        }
        /// <summary>
        /// Switch-based twin of Paused; exactly one of the three Is predicates is true for each
        /// defined status.
        /// </summary>
        public static bool IsPaused(this STATUS status)
        {
            switch (status)
            {
                case STATUS.Paused: return true;
                case STATUS.Running: return false;
                case STATUS.Stopped: return false;
                default: throw new InvalidEnumArgumentException("Unhandled value");
            }
        }
        /// <summary>
        /// Switch-based twin of Stopped.
        /// </summary>
        public static bool IsStopped(this STATUS status)
        {
            switch (status)
            {
                case STATUS.Paused: return false;
                case STATUS.Running: return false;
                case STATUS.Stopped: return true;
                default: throw new InvalidEnumArgumentException("Unhandled value");
            }
        }
        /// <summary>
        /// Theme-choice labels. LightMode and DarkMode are shown as "Light Theme" and "Dark Theme"
        /// rather than their member names, and ToTheme must parse those exact strings.
        /// </summary>
        public static string Text(this THC theme)
        {
            switch (theme)
            {
                case THC.Automatic: return "Automatic";
                case THC.LightMode: return "Light Theme";
                case THC.DarkMode: return "Dark Theme";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + theme);
            }
        }
        /// <summary>
        /// Sentence describing the effect of each theme choice; Automatic follows the device theme.
        /// </summary>
        public static string LongText(this THC theme)
        {
            switch (theme)
            {
                case THC.Automatic: return "The application will use your device theme.";
                case THC.LightMode: return "The application will use a light theme.";
                case THC.DarkMode: return "The application will use a dark theme.";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + theme);
            }
        }
        /// <summary>
        /// Inverse of Text(THC). "LightMode" throws because only the displayed text "Light Theme"
        /// matches.
        /// </summary>
        public static THC ToTheme(this string theme)
        {
            switch (theme)
            {
                case "Automatic": return THC.Automatic;
                case "Light Theme": return THC.LightMode;
                case "Dark Theme": return THC.DarkMode;
                default: throw new InvalidEnumArgumentException("Unhandled value: " + theme);
            }
        }
        /// <summary>
        /// Unit names for TIME1, which has only Seconds and Minutes.
        /// </summary>
        public static string Text(this TIME1 time)
        {
            switch (time)
            {
                case TIME1.Seconds: return "Seconds";
                case TIME1.Minutes: return "Minutes";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Period names. LongText gives the phrase form of the same period and FromDate gives the
        /// matching cutoff.
        /// </summary>
        public static string Text(this TIME2 time)
        {
            switch (time)
            {
                case TIME2.Week: return "Week";
                case TIME2.Month: return "Month";
                case TIME2.Year: return "Year";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Week reads "last 7 days", matching the fixed 168-hour span that FromDate subtracts.
        /// Month and Year match the calendar steps used there.
        /// </summary>
        public static string LongText(this TIME2 time)
        {
            switch (time)
            {
                case TIME2.Week: return "last 7 days";
                case TIME2.Month: return "last month";
                case TIME2.Year: return "last year";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Returns the Unix time, in whole seconds, of the instant one period before now in UTC.
        /// Subtracting 1970-01-01 from that past instant gives a TimeSpan, whose TotalSeconds is
        /// truncated and cast to int. At 1970-01-09 00:00 UTC, Week gives 8 days minus 7 days,
        /// which is 86400. The clock is read on each call, so two calls can differ.
        /// </summary>
        public static int FromDate(this TIME2 time)
        {
            switch (time)
            {
                // Week subtracts exactly 168 hours, seven times 24, so the cutoff keeps the
                // current time of day.
                case TIME2.Week: return (int)Math.Truncate(DateTime.UtcNow.AddHours(-168).Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
                // AddMonths keeps the day of month where it can and clamps it otherwise, so on 31
                // March the cutoff lands on the last day of February.
                case TIME2.Month: return (int)Math.Truncate(DateTime.UtcNow.AddMonths(-1).Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
                // AddYears moves 29 February to 28 February when the earlier year is not a leap
                // year.
                case TIME2.Year: return (int)Math.Truncate(DateTime.UtcNow.AddYears(-1).Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Unit names for TIME3, which adds Hours to the TIME1 pair.
        /// </summary>
        public static string Text(this TIME3 time)
        {
            switch (time)
            {
                case TIME3.Seconds: return "Seconds";
                case TIME3.Minutes: return "Minutes";
                case TIME3.Hours: return "Hours";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// TIME4 is the TIME2 set plus Day.
        /// </summary>
        public static string Text(this TIME4 time)
        {
            switch (time)
            {
                case TIME4.Day: return "Day";
                case TIME4.Week: return "Week";
                case TIME4.Month: return "Month";
                case TIME4.Year: return "Year";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Day reads "last 24 hours", matching the 24-hour span that FromDate subtracts.
        /// </summary>
        public static string LongText(this TIME4 time)
        {
            switch (time)
            {
                case TIME4.Day: return "last 24 hours";
                case TIME4.Week: return "last 7 days";
                case TIME4.Month: return "last month";
                case TIME4.Year: return "last year";
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
        /// <summary>
        /// Gives the same Unix-seconds cutoff as FromDate(TIME2), with a Day case added. Week,
        /// Month and Year compute identical values in both methods.
        /// </summary>
        public static int FromDate(this TIME4 time)
        {
            switch (time)
            {
                // At 1970-01-02 12:00 UTC this gives 1.5 days minus 1 day, which is 43200.
                case TIME4.Day: return (int)Math.Truncate(DateTime.UtcNow.AddHours(-24).Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
                case TIME4.Week: return (int)Math.Truncate(DateTime.UtcNow.AddHours(-168).Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
                case TIME4.Month: return (int)Math.Truncate(DateTime.UtcNow.AddMonths(-1).Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
                case TIME4.Year: return (int)Math.Truncate(DateTime.UtcNow.AddYears(-1).Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
                default: throw new InvalidEnumArgumentException("Unhandled value: " + time);
            }
        }
    }
}
