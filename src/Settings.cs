/*
 * Exposes the app's persisted preferences as static properties, each a thin pass-through to App.DB
 * keyed by a member of SET. No property value is held in this class: every get calls App.DB.GetSet
 * and every set calls App.DB.UpdSet, so each read queries App.DB again even with no write in
 * between. Enum-typed settings are stored as ints and cast on the way in and out. A few public
 * static string fields sit alongside as plain in-memory values.
 */
namespace Japanese
{
    using Japanese.Enums;

    public static class Settings
    {
        #region Constants

        /// <summary>
        /// These are ordinary static string fields held in memory; unlike the properties below they
        /// do not go through App.DB.
        /// </summary>
        public static string None = "None";
        public static string Reserved1 = "Not Used";
        public static string Reserved2 = "Not Used";
        public static string Reserved3 = "Not Used";

        // This is the default value assigned to Settings entry DbDateNew.
        public static string DbDateNew = "None";

        // This is the value assigned to Settings entry DbSecsNew.
        public static string DbSecsNew = "0";

        #endregion
#region Properties

        /// <summary>
        /// The "None" passed to GetSet is the same text as the None and DbDateNew fields, and this
        /// setter hands its string to UpdSet unchanged.
        /// </summary>
        public static string DbDateNow
        {
            get => App.DB.GetSet(SET.DbDateNow, "None");
            set => App.DB.UpdSet(SET.DbDateNow, value);
        }

        /// <summary>
        /// The value is a string, so the "0" passed to GetSet is text; code that needs a number
        /// must parse it.
        /// </summary>
        public static string DbSecsNow
        {
            get => App.DB.GetSet(SET.DbSecsNow, "0");
            set => App.DB.UpdSet(SET.DbSecsNow, value);
        }

        /// <summary>
        /// Enum settings share one pattern: the setter casts to int before UpdSet, and the getter
        /// hands GetSet an int plus the enum's Type and casts the result back, so the stored form
        /// is the enum's underlying number.
        /// </summary>
        public static MO Mode
        {
            get => (MO)App.DB.GetSet(SET.Mode, 0, typeof(MO));
            set => App.DB.UpdSet(SET.Mode, (int)value);
        }

        public static THC Thc
        {
            get => (THC)App.DB.GetSet(SET.Thc, 0, typeof(THC));
            set => App.DB.UpdSet(SET.Thc, (int)value);
        }

        public static bool Sta
        {
            get => App.DB.GetSet(SET.Sta, true);
            set => App.DB.UpdSet(SET.Sta, value);
        }

        /// <summary>
        /// Unlike the bool and enum setters, this one passes two more numbers, 80 and 200, to
        /// UpdSet; the 100 given to GetSet lies between them.
        /// </summary>
        public static int Fs
        {
            get => App.DB.GetSet(SET.Fs, 100);
            set => App.DB.UpdSet(SET.Fs, value, 80, 200);
        }

        public static bool IncC
        {
            get => App.DB.GetSet(SET.IncC, true);
            set => App.DB.UpdSet(SET.IncC, value);
        }

        public static bool ExpF
        {
            get => App.DB.GetSet(SET.ExpF, true);
            set => App.DB.UpdSet(SET.ExpF, value);
        }

        /// <summary>
        /// Passes 1 rather than 0 to GetSet, as DM (2), Ati (3), Prt (8), Pti (3) and Btns (2) also
        /// pass non-zero ints; which member each number maps to is fixed by the enum declarations.
        /// </summary>
        public static REV Rev
        {
            get => (REV)App.DB.GetSet(SET.Rev, 1, typeof(REV));
            set => App.DB.UpdSet(SET.Rev, (int)value);
        }

        public static LM LM
        {
            get => (LM)App.DB.GetSet(SET.LM, 0, typeof(LM));
            set => App.DB.UpdSet(SET.LM, (int)value);
        }

        public static DM DM
        {
            get => (DM)App.DB.GetSet(SET.DM, 2, typeof(DM));
            set => App.DB.UpdSet(SET.DM, (int)value);
        }

        public static bool Adp
        {
            get => App.DB.GetSet(SET.Adp, false);
            set => App.DB.UpdSet(SET.Adp, value);
        }

        public static ATI Ati
        {
            get => (ATI)App.DB.GetSet(SET.Ati, 3, typeof(ATI));
            set => App.DB.UpdSet(SET.Ati, (int)value);
        }

        public static CO Co
        {
            get => (CO)App.DB.GetSet(SET.Co, 0, typeof(CO));
            set => App.DB.UpdSet(SET.Co, (int)value);
        }

        public static PRM Prm
        {
            get => (PRM)App.DB.GetSet(SET.Prm, 0, typeof(PRM));
            set => App.DB.UpdSet(SET.Prm, (int)value);
        }

        public static PRT Prt
        {
            get => (PRT)App.DB.GetSet(SET.Prt, 8, typeof(PRT));
            set => App.DB.UpdSet(SET.Prt, (int)value);
        }

        public static PTI Pti
        {
            get => (PTI)App.DB.GetSet(SET.Pti, 3, typeof(PTI));
            set => App.DB.UpdSet(SET.Pti, (int)value);
        }

        public static LANG Cfs
        {
            get => (LANG)App.DB.GetSet(SET.Cfs, 0, typeof(LANG));
            set => App.DB.UpdSet(SET.Cfs, (int)value);
        }

        public static bool Cid
        {
            get => App.DB.GetSet(SET.Cid, true);
            set => App.DB.UpdSet(SET.Cid, value);
        }

        public static bool Cif
        {
            get => App.DB.GetSet(SET.Cif, true);
            set => App.DB.UpdSet(SET.Cif, value);
        }

        public static bool Dif
        {
            get => App.DB.GetSet(SET.Dif, true);
            set => App.DB.UpdSet(SET.Dif, value);
        }

        public static bool Pif
        {
            get => App.DB.GetSet(SET.Pif, true);
            set => App.DB.UpdSet(SET.Pif, value);
        }

        public static bool Tif
        {
            get => App.DB.GetSet(SET.Tif, true);
            set => App.DB.UpdSet(SET.Tif, value);
        }

        public static BTN Btns
        {
            get => (BTN)App.DB.GetSet(SET.Btns, 2, typeof(BTN));
            set => App.DB.UpdSet(SET.Btns, (int)value);
        }

        public static bool Audp
        {
            get => App.DB.GetSet(SET.Audp, false);
            set => App.DB.UpdSet(SET.Audp, value);
        }

        public static bool Audm
        {
            get => App.DB.GetSet(SET.Audm, false);
            set => App.DB.UpdSet(SET.Audm, value);
        }

        /// <summary>
        /// Passes 1 and 5 to UpdSet, the same pair used by ABtn to EBtn and by Rp and Rm.
        /// </summary>
        public static int MaxT
        {
            get => App.DB.GetSet(SET.MaxT, 1);
            set => App.DB.UpdSet(SET.MaxT, value, 1, 5);
        }

        public static bool Cod
        {
            get => App.DB.GetSet(SET.Cod, true);
            set => App.DB.UpdSet(SET.Cod, value);
        }

        /// <summary>
        /// No extra numbers are passed on write here, unlike MaxT above, so UpdSet receives only
        /// the key and the value.
        /// </summary>
        public static int CIndex
        {
            get => App.DB.GetSet(SET.CIndex, 1);
            set => App.DB.UpdSet(SET.CIndex, value);
        }

        public static int Quiz
        {
            get => App.DB.GetSet(SET.Quiz, 0);
            set => App.DB.UpdSet(SET.Quiz, value);
        }

        /// <summary>
        /// ABtn through EBtn pass 1, 2, 3, 4 and 5 to GetSet, one distinct number each, and all
        /// pass the pair 1 and 5 on write.
        /// </summary>
        public static int ABtn
        {
            get => App.DB.GetSet(SET.ABtn, 1);
            set => App.DB.UpdSet(SET.ABtn, value, 1, 5);
        }

        public static int BBtn
        {
            get => App.DB.GetSet(SET.BBtn, 2);
            set => App.DB.UpdSet(SET.BBtn, value, 1, 5);
        }

        public static int CBtn
        {
            get => App.DB.GetSet(SET.CBtn, 3);
            set => App.DB.UpdSet(SET.CBtn, value, 1, 5);
        }

        public static int DBtn
        {
            get => App.DB.GetSet(SET.DBtn, 4);
            set => App.DB.UpdSet(SET.DBtn, value, 1, 5);
        }

        public static int EBtn
        {
            get => App.DB.GetSet(SET.EBtn, 5);
            set => App.DB.UpdSet(SET.EBtn, value, 1, 5);
        }

        public static int Rp
        {
            get => App.DB.GetSet(SET.Rp, 1);
            set => App.DB.UpdSet(SET.Rp, value, 1, 5);
        }

        public static int Rm
        {
            get => App.DB.GetSet(SET.Rm, 1);
            set => App.DB.UpdSet(SET.Rm, value, 1, 5);
        }

        /// <summary>
        /// The pair passed on write is 1 and 10, wider than the 1 and 5 of the settings above, and
        /// 5 goes to GetSet.
        /// </summary>
        public static int Pts
        {
            get => App.DB.GetSet(SET.Pts, 5);
            set => App.DB.UpdSet(SET.Pts, value, 1, 10);
        }

        public static SCO Sco
        {
            get => (SCO)App.DB.GetSet(SET.Sco, 0, typeof(SCO));
            set => App.DB.UpdSet(SET.Sco, (int)value);
        }

        public static CC Cc
        {
            get => (CC)App.DB.GetSet(SET.Cc, 0, typeof(CC));
            set => App.DB.UpdSet(SET.Cc, (int)value);
        }

        public static bool Did
        {
            get => App.DB.GetSet(SET.Did, false);
            set => App.DB.UpdSet(SET.Did, value);
        }

        public static TIME2 Vh
        {
            get => (TIME2)App.DB.GetSet(SET.Vh, 0, typeof(TIME2));
            set => App.DB.UpdSet(SET.Vh, (int)value);
        }

        public static TIME4 Qh
        {
            get => (TIME4)App.DB.GetSet(SET.Qh, 0, typeof(TIME4));
            set => App.DB.UpdSet(SET.Qh, (int)value);
        }

        public static TIME2 Sh
        {
            get => (TIME2)App.DB.GetSet(SET.Sh, 0, typeof(TIME2));
            set => App.DB.UpdSet(SET.Sh, (int)value);
        }

        /// <summary>
        /// Trk1 to Trk5 each pass 0 to GetSet and pass no extra numbers to UpdSet.
        /// </summary>
        public static int Trk1
        {
            get => App.DB.GetSet(SET.Trk1, 0);
            set => App.DB.UpdSet(SET.Trk1, value);
        }

        public static int Trk2
        {
            get => App.DB.GetSet(SET.Trk2, 0);
            set => App.DB.UpdSet(SET.Trk2, value);
        }

        public static int Trk3
        {
            get => App.DB.GetSet(SET.Trk3, 0);
            set => App.DB.UpdSet(SET.Trk3, value);
        }

        public static int Trk4
        {
            get => App.DB.GetSet(SET.Trk4, 0);
            set => App.DB.UpdSet(SET.Trk4, value);
        }

        public static int Trk5
        {
            get => App.DB.GetSet(SET.Trk5, 0);
            set => App.DB.UpdSet(SET.Trk5, value);
        }

        /// <summary>
        /// GDay, GWeek, GMonth and GYear pass 20, 100, 500 and 50_000 to GetSet, and their setters
        /// pass no extra numbers.
        /// </summary>
        public static int GDay
        {
            get => App.DB.GetSet(SET.GDay, 20);
            set => App.DB.UpdSet(SET.GDay, value);
        }

        public static int GWeek 
        {
            get => App.DB.GetSet(SET.GWeek, 100);
            set => App.DB.UpdSet(SET.GWeek, value);
        }

        public static int GMonth
        {
            get => App.DB.GetSet(SET.GMonth, 500);
            set => App.DB.UpdSet(SET.GMonth, value);
        }

        /// <summary>
        /// 50_000 uses the C# digit separator and equals 50000, a hundred times the 500 of GMonth,
        /// while each earlier step grows by five: 20 to 100 to 500.
        /// </summary>
        public static int GYear
        {
            get => App.DB.GetSet(SET.GYear, 50_000);
            set => App.DB.UpdSet(SET.GYear, value);
        }

        #endregion
    }
}
