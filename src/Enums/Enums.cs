namespace Japanese.Enums
{
    // Values that are stored, compared or used as indexes are fixed explicitly; the others follow
    // the order of the cases in Extensions.cs from 0.

    /// <summary>Answer interval.</summary>
    public enum ATI { One, Two, Three, Five, Ten, Fifteen, Thirty, Sixty, OneHundredTwenty, OneHundredEighty, ThreeHundred, SixHundred, TwelveHundred }

    /// <summary>Phrase interval.</summary>
    public enum PTI { One, Two, Three, Five, Ten, Fifteen, Thirty, Sixty, OneHundredTwenty, OneHundredEighty, ThreeHundred, SixHundred, TwelveHundred }

    /// <summary>Points reduction time.</summary>
    public enum PRT { Never, FiveSeconds, TenSeconds, TwentySeconds, OneMin, TwoMins, FiveMins, TenMins, TwentyMins, OneHour, TwoHours }

    /// <summary>Points reduction mode.</summary>
    public enum PRM { All, Random }

    /// <summary>Button count; the value is the number of buttons.</summary>
    public enum BTN { One = 1, Two = 2, Three = 3, Four = 4, Five = 5 }

    /// <summary>Card choice; stored in CardChoice.Cc and used as an index of the Cards tab buttons.</summary>
    public enum CC { JLPT5, JLPT4, JLPT3, JLPT2, JLPT1, JFBP1, JFBP2, JFBP3, Cat, F1, F2, F3, F4, F5, H }

    /// <summary>Card choice source.</summary>
    public enum CCS { Jlpt, Jfbp, Categories, User }

    /// <summary>Card order.</summary>
    public enum CO { Random, FirstToLast, LastToFirst }

    /// <summary>Card visibility mode.</summary>
    public enum CVM { ExcludeHidden, IncludeHidden, Hidden }

    /// <summary>Light modes and dark modes share four-entry colour arrays, so their values do not overlap.</summary>
    public enum LM { DayLight = 0, Afternoon = 1 }

    public enum DM { Evening = 2, Midnight = 3 }

    /// <summary>Theme choice.</summary>
    public enum THC { Automatic, LightMode, DarkMode }

    /// <summary>Feedback type.</summary>
    public enum FB { Suggestions, Issues, Questions }

    /// <summary>Goal period.</summary>
    public enum GO { Day, Week, Month, Yeah }

    /// <summary>History view.</summary>
    public enum HV { CardViews, BtnCount }

    /// <summary>Phrase and meaning languages.</summary>
    public enum LANG { EnglishRomajiKanaKanji, EnglishRomajiKana, EnglishRomaji, EnglishKanaKanji, EnglishKana, EnglishKanji, RomajiEnglish, RomajiKana, KanaRomajiEnglish, KanaRomaji, KanaEnglish, KanjiKanaEnglish, KanaAndKanjiRomajiEnglish, KanaAndKanjiEnglish }

    /// <summary>Deck mode.</summary>
    public enum MO { Learn, Practice, Quiz, Anki }

    public enum ONOFF { On = 1, Off = 2 }

    /// <summary>Phrase columns; Text gives the column name.</summary>
    public enum PHRASE { F1, F2, F3, F4, F5, H, P, V, S, SC }

    /// <summary>Phrase type.</summary>
    public enum PT { English, Romaji, Kana, Kanji }

    /// <summary>Score option.</summary>
    public enum SCO { Points, Time }

    public enum STATUS { Stopped, Running, Paused }

    public enum TIME1 { Seconds, Minutes }

    public enum TIME2 { Week, Month, Year }

    public enum TIME3 { Seconds, Minutes, Hours }

    public enum TIME4 { Day, Week, Month, Year }

    /// <summary>Review asked for; the setting reads 1 when unset.</summary>
    public enum REV { Yes, No }

    /// <summary>Card repositioning in the deck.</summary>
    public enum POS { NoChange, First, Last, Next, Prev }

    /// <summary>Settings; each name is the key stored in the Setting table.</summary>
    public enum SET
    {
        None,
        DbDateNow, DbSecsNow,
        Mode, Thc, Sta, Fs, IncC, ExpF, Rev, LM, DM,
        Adp, Ati, Co, Prm, Prt, Pti,
        Cfs, Cid, Cif, Dif, Pif, Tif,
        Btns, Audp, Audm, MaxT, Cod, CIndex, Quiz,
        ABtn, BBtn, CBtn, DBtn, EBtn,
        Rp, Rm, Pts, Sco, Cc, Did,
        Vh, Qh, Sh,
        Trk1, Trk2, Trk3, Trk4, Trk5,
        GDay, GWeek, GMonth, GYear
    }
}
