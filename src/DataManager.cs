/*
 * Keeps a working SQLite store in step with a bundled source store and answers card, setting and
 * history queries from it. Of its two connections, db1 is only read here, for StatsSource and the
 * source tables; all other work goes to db2. PopulateTables copies source rows into db2 when db1
 * reports a newer DbSecs, then merges them into CardChoice, CategoryGroup, Category and Phrase
 * while keeping user flags. Card sets follow Settings.Cc: category groups, CardChoice rows that
 * pick phrases by hash bucket, or flag columns. Statement text and row counts pass between
 * builders and executors through shared fields; most writes hold the static lock l and report
 * failures through Helper.RegisterCrash rather than throwing.
 */
using Japanese.Enums;
using Japanese.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Numerics;
using Xamarin.Essentials;
using Xamarin.Forms;
using SQLite;

namespace Japanese
{
    public class DataManager
    {
        /// <summary>
        /// Static, so every DataManager instance shares it; it serializes db2 work across threads.
        /// C# lock is reentrant, so GetSet can call UpdSet while already holding it. RunQuery,
        /// PopulateCategory, PopulateCategoryGroup, PopulatePhrase, the non-transactional
        /// RunExecute path and several direct Query and Insert calls run without it.
        /// </summary>
        protected static object l = new object();
        /// <summary>
        /// Only read in this class: StatsSource and the source tables, partly reached through
        /// App.DB.db1.
        /// </summary>
        protected SQLiteConnection db1;
        /// <summary>
        /// The working store: every table created in CreateTables lives here, and all updates,
        /// inserts and deletes go through it.
        /// </summary>
        protected SQLiteConnection db2;
        /// <summary>
        /// Names the step UpdSet was on, update or insert, so a crash report shows which call
        /// failed.
        /// </summary>
        private string action = "";
        /// <summary>
        /// Filled by GetDates in AddViewHistory and AddScreenHistory; yymmdd is the day key of the
        /// history rows.
        /// </summary>
        private string yymmdd;
        private int utcNow;
        /// <summary>
        /// Row count from the latest Update or Insert in UpdSet, kept in a field so the crash
        /// report can include it.
        /// </summary>
        private int rc;
        /// <summary>
        /// Row counts of the last db2.Execute in RunExecute, UpdateCardSetIsToggled and
        /// ReducePoints. A caught failure leaves them unassigned, so RunExecute then returns the
        /// count from whatever statement set rc1 before.
        /// </summary>
        private int rc1;
        private int rc2;
        /// <summary>
        /// Statement text shared across methods: the CreateSQL1/2/3 overloads that take an id or a
        /// filter leave the query here for GetPhrasesForCardSet, and many writers stage their
        /// statement here before RunExecute.
        /// </summary>
        private string sql;
        /// <summary>
        /// Filled by the CreateSQL2/3/4 overloads that take the 0/1 text: sql1 toggles the
        /// CardChoice row, sql2 updates the matching phrases. The history, GetCosmosLimit10 and
        /// GetPerf queries also reuse sql1.
        /// </summary>
        private string sql1;
        private string sql2;
        /// <summary>
        /// One generator for the object's lifetime, used by ReducePoints in PRM.Random mode to pick
        /// a phrase.
        /// </summary>
        private Random rand = new Random();

        /// <summary>
        /// Both connections come from platform implementations registered with DependencyService.
        /// </summary>
        public DataManager()
        {
            db1 = DependencyService.Get<ISQLiteDB1>().GetConnection();
            db2 = DependencyService.Get<ISQLiteDB2>().GetConnection();
            // Turns on sqlite-net's execution timing for statements run on db2.
            db2.TimeExecution = true;
        }

        #region Cosmos

        /// <summary>
        /// Returns one row per card set of the current Settings.Cc kind, with its phrase total and
        /// hidden total. For Cat each row is a category group joined through its categories; for
        /// the level kinds each CardChoice row collects phrases whose TwoHash, or ThreeHash for
        /// JLPT1, equals its Number; for H and F1–F5 every phrase with that flag joins to the
        /// Number 0 row, giving one set. Sets with no phrases drop out of the inner joins. Returns
        /// null if the query fails, since RunQuery does.
        /// </summary>
        public List<CardSetWithWordCount> GetCardSetWithWordCount()
        {
            var sql = "";

            // The name is the kind's text plus the 1-based set number: Number 0 shows with suffix
            // -1, Number 19 with -20. Hidden is summed, so it must hold 0 or 1 for
            // TotalHiddenCount to be a count.
            var select = @" Select CC.Id,         '" + Settings.Cc.Text() + @"-' || (CC.Number + 1) AS NAME,         CC.IsToggled,         COUNT(*) AS TotalWordCount,         SUM(p.Hidden) as TotalHiddenCount  FROM   CardChoice CC JOIN Phrase AS P ON ";
            var selectCat = @" Select CC.Id, '" + Settings.Cc.Text() + @"' AS NAME,         CC.IsToggled, COUNT(*) AS TotalWordCount,         SUM(p.Hidden) as TotalHiddenCount  FROM   CardChoice CC JOIN Phrase AS P ON ";
            // Grouping by CC.Number collapses the join into one row per set.
            var order = @" GROUP BY CC.Number ORDER BY CC.Number ";

            // Each level kind also filters by its level, so a bucket counts only phrases of that
            // book or JLPT level; an unlisted kind throws InvalidEnumArgumentException.
            sql = Settings.Cc switch
            {
                CC.Cat => @" SELECT CG.Id,         CG.Name,         CG.IsToggled,         COUNT(*) AS TotalWordCount,         SUM(p.Hidden) as TotalHiddenCount FROM   CategoryGroup AS CG JOIN   Category AS C ON CG.Id = C.GroupId JOIN   Phrase AS P ON C.Id = P.CategoryId GROUP BY CG.Name ORDER BY CG.Name",
                CC.JFBP1 => string.Format(" {0} CC.Number = P.TwoHash WHERE CC.CC = {1} AND P.JapaneseForBusyPeople = 1 {2}", select, (int)CC.JFBP1, order),
                CC.JFBP2 => string.Format(" {0} CC.Number = P.TwoHash WHERE CC.CC = {1} AND P.JapaneseForBusyPeople = 2 {2}", select, (int)CC.JFBP2, order),
                CC.JFBP3 => string.Format(" {0} CC.Number = P.TwoHash WHERE CC.CC = {1} AND P.JapaneseForBusyPeople = 3 {2}", select, (int)CC.JFBP3, order),
                CC.JLPT1 => string.Format(" {0} CC.Number = P.ThreeHash WHERE CC.CC = {1} AND P.Jlpt = 1 {2}", select, (int)CC.JLPT1, order),
                CC.JLPT2 => string.Format(" {0} CC.Number = P.TwoHash WHERE CC.CC = {1} AND P.Jlpt = 2 {2}", select, (int)CC.JLPT2, order),
                CC.JLPT3 => string.Format(" {0} CC.Number = P.TwoHash WHERE CC.CC = {1} AND P.Jlpt = 3 {2}", select, (int)CC.JLPT3, order),
                CC.JLPT4 => string.Format(" {0} CC.Number = P.TwoHash WHERE CC.CC = {1} AND P.Jlpt = 4 {2}", select, (int)CC.JLPT4, order),
                CC.JLPT5 => string.Format(" {0} CC.Number = P.TwoHash WHERE CC.CC = {1} AND P.Jlpt = 5 {2}", select, (int)CC.JLPT5, order),
                CC.H => string.Format(" {0} CC.Number = 0 WHERE CC.CC         = {1}     AND P.Hidden = 1 {2}", select, (int)CC.H, order),
                CC.F1 => string.Format(" {0} CC.Number = 0 WHERE CC.CC         = {1}    AND P.F1 = 1 {2}", select, (int)CC.F1, order),
                CC.F2 => string.Format(" {0} CC.Number = 0 WHERE CC.CC         = {1}    AND P.F2 = 1 {2}", select, (int)CC.F2, order),
                CC.F3 => string.Format(" {0} CC.Number = 0 WHERE CC.CC         = {1}    AND P.F3 = 1 {2}", select, (int)CC.F3, order),
                CC.F4 => string.Format(" {0} CC.Number = 0 WHERE CC.CC         = {1}    AND P.F4 = 1 {2}", select, (int)CC.F4, order),
                CC.F5 => string.Format(" {0} CC.Number = 0 WHERE CC.CC         = {1}    AND P.F5 = 1 {2}", select, (int)CC.F5, order),
                _ => throw new InvalidEnumArgumentException("Unhandled value: " + Settings.Cc.ToString()),
            };

            var sw = new Stopwatch();
            sw.Start();
            var categoryGroupsAndWordCounts = RunQuery<CardSetWithWordCount>(sql);
            sw.Stop();
            var milliseconds = sw.Elapsed.TotalMilliseconds;

            return categoryGroupsAndWordCounts;
        }

        /// <summary>
        /// Lists the categories of category group id with their phrase counts; Category.Selected is
        /// returned as IsToggled. Grouping is by C.Name, so categories in one group that share a
        /// name merge into one row, and categories without phrases are left out by the inner join.
        /// </summary>
        public List<CardSetWithWordCount> GetCategoriesForCategoryGroups(int id)
        {
            var sql = string.Format(@"SELECT C.Id AS Id,        C.Name AS Name,        C.Selected AS IsToggled,        COUNT(*) AS TotalWordCount,       SUM(p.Hidden) as TotalHiddenCount,       CG.Id AS CategoryGroupId,        CG.Name AS CategoryGroupName FROM  Category AS C JOIN  CategoryGroup AS CG ON C.GroupId = CG.Id JOIN  Phrase AS P ON C.Id = P.CategoryId WHERE CG.Id = {0} GROUP BY C.Name  ORDER BY C.Name", id);
            var categoryGroupsAndWordCounts = RunQuery<CardSetWithWordCount>(sql);

            return categoryGroupsAndWordCounts;
        }

        /// <summary>
        /// Returns 0 if the query fails, as RunExecuteScalar yields default(int).
        /// </summary>
        public int GetAllCategoryGroupsCount()
        {
            return RunExecuteScalar<int>("SELECT COUNT(*) FROM CategoryGroup");
        }

        /// <summary>
        /// Same failure rule as GetAllCategoryGroupsCount.
        /// </summary>
        public int GetAllCategoriesCount()
        {
            return RunExecuteScalar<int>("SELECT COUNT(*) FROM Category");
        }

        /// <summary>
        /// Switches one card set on or off and carries the change to its phrases' Selected column.
        /// The per-kind builders put the two statements in sql1 and sql2, and both run in one
        /// transaction under l, so the set flag and the phrase flags change together; a failure
        /// rolls both back and is reported, not thrown.
        /// </summary>
        public void UpdateCardSetIsToggled(bool isToggled, int id)
        {
            // Convert.ToInt32 maps true to 1 and false to 0, so the statements receive the text 1
            // or 0.
            var set = Convert.ToInt32(isToggled).ToString();
            switch (Settings.Cc)
            {
                // For Cat, id is a Category Id: the category's Selected and every phrase in it are
                // set.
                case CC.Cat:
                    sql1 = @"UPDATE Category SET Selected = " + set + " WHERE Id = " + id.ToString();
                    sql2 = @"UPDATE Phrase SET Selected = " + set + " WHERE CategoryId = " + id.ToString();
                    break;
                case CC.JFBP1:
                    CreateSQL2(set, id, @"P.JapaneseForBusyPeople = 1");
                    break;
                case CC.JFBP2:
                    CreateSQL2(set, id, "P.JapaneseForBusyPeople = 2");
                    break;
                case CC.JFBP3:
                    CreateSQL2(set, id, "P.JapaneseForBusyPeople = 3");
                    break;
                // JLPT1 goes through CreateSQL3 because its sets are keyed on ThreeHash rather
                // than TwoHash.
                case CC.JLPT1:
                    CreateSQL3(set, id, "P.JLPT = 1");
                    break;
                case CC.JLPT2:
                    CreateSQL2(set, id, "P.JLPT = 2");
                    break;
                case CC.JLPT3:
                    CreateSQL2(set, id, "P.JLPT = 3");
                    break;
                case CC.JLPT4:
                    CreateSQL2(set, id, "P.JLPT = 4");
                    break;
                case CC.JLPT5:
                    CreateSQL2(set, id, "P.JLPT = 5");
                    break;
                // The flag kinds use CreateSQL4, which matches phrases by flag alone, so id only
                // picks the CardChoice row to toggle.
                case CC.H:
                    CreateSQL4(set, id, "Hidden = 1");
                    break;
                case CC.F1:
                    CreateSQL4(set, id, "F1 = 1");
                    break;
                case CC.F2:
                    CreateSQL4(set, id, "F2 = 1");
                    break;
                case CC.F3:
                    CreateSQL4(set, id, "F3 = 1");
                    break;
                case CC.F4:
                    CreateSQL4(set, id, "F4 = 1");
                    break;
                case CC.F5:
                    CreateSQL4(set, id, "F5 = 1");
                    break;
            }

            lock (l)
            {
                db2.BeginTransaction();
                try
                {
                    rc1 = db2.Execute(sql1);
                    rc2 = db2.Execute(sql2);
                    db2.Commit();
                }
                catch (Exception e)
                {
                    db2.Rollback();
                    // The report carries both statements, so the SQL of the failing kind can be
                    // read from it.
                    Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"UpdateCardSetIsToggled", "Exception"},
                        {"sql1", sql1},
                        {"sql2", sql2},
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                    });
                }
            }
        }

        /// <summary>
        /// Builds the two statements for a TwoHash kind. sql2 picks phrases whose TwoHash equals
        /// the Number of CardChoice row id and that meet param, which must use the alias P.
        /// Example: id 7 holding Number 3 with P.JLPT = 2 selects JLPT 2 phrases whose TwoHash is
        /// 3.
        /// </summary>
        private void CreateSQL2(string t, int id, string param)
        {
            sql1 = @"UPDATE CardChoice SET IsToggled = " + t + " WHERE Id = " + id.ToString();
            sql2 = @"UPDATE Phrase "
             + "SET Selected = " + t + " " +
            "WHERE PhraseId IN (SELECT PhraseId  " +
            "  FROM CardChoice AS CC  " +
            "  JOIN Phrase AS P ON P.TwoHash = CC.Number  " +
            "  WHERE CC.Id = " + id.ToString() + " AND " +
            param + ") ";
        }
        /// <summary>
        /// Same as CreateSQL2 but joins on ThreeHash, which matches the 50 rows, Number 0 to 49,
        /// that PopulateCardChoiceTable creates for JLPT1.
        /// </summary>
        private void CreateSQL3(string t, int id, string param)
        {
            sql1 = @"UPDATE CardChoice SET IsToggled = " + t + " WHERE Id = " + id.ToString();
            sql2 = @"UPDATE Phrase "
             + "SET Selected = " + t + " " +
             "WHERE PhraseId IN (SELECT PhraseId  " +
             "  FROM CardChoice AS CC  " +
             "  JOIN Phrase AS P ON P.ThreeHash = CC.Number  " +
             "  WHERE CC.Id = " + id.ToString() + " AND " +
             param + ") ";
        }
        /// <summary>
        /// For flag kinds: sql2 has no alias, so param names bare columns such as F1 = 1, and every
        /// phrase with that flag is set regardless of id.
        /// </summary>
        private void CreateSQL4(string t, int id, string param)
        {
            sql1 = @"UPDATE CardChoice SET IsToggled = " + t + " WHERE Id = " + id.ToString();
            sql2 = @"UPDATE Phrase "
             + "SET Selected = " + t + " " +
            "WHERE " +
            param;
        }

        /// <summary>
        /// Counts phrases in the selected categories of group id; RunExecuteScalar returns 0 on
        /// failure.
        /// </summary>
        public int GetTotalWordCountBySelectedCategories(int id)
        {
            string sql = string.Format(@"SELECT COUNT(*) AS TotalPhraseCount FROM Phrase AS P JOIN Category AS C ON P.CategoryId = C.Id JOIN CategoryGroup AS CG ON C.GroupId = CG.Id WHERE C.Selected = 1 AND CG.Id = {0}", id);
            var result = RunExecuteScalar<int>(sql);
            return result;
        }

        /// <summary>
        /// Seeds the numbered CardChoice rows for each non-category kind in one transaction under
        /// l. The counts match the hash buckets: 20 rows for the TwoHash kinds, since TwoHash is
        /// taken mod 20, and 50 for JLPT1, matching ThreeHash mod 50. H and F1–F5 get 10 rows
        /// though the set queries join only Number 0. Any failure rolls back every kind.
        /// </summary>
        public void PopulateCardChoiceTable()
        {
            lock (l)
            {
                db2.BeginTransaction();
                try
                {
                    InsertCC(CC.JFBP1, 20);
                    InsertCC(CC.JFBP2, 20);
                    InsertCC(CC.JFBP3, 20);

                    InsertCC(CC.JLPT1, 50);
                    InsertCC(CC.JLPT2, 20);
                    InsertCC(CC.JLPT3, 20);
                    InsertCC(CC.JLPT4, 20);
                    InsertCC(CC.JLPT5, 20);

                    InsertCC(CC.H, 10);
                    InsertCC(CC.F1, 10);
                    InsertCC(CC.F2, 10);
                    InsertCC(CC.F3, 10);
                    InsertCC(CC.F4, 10);
                    InsertCC(CC.F5, 10);

                    db2.Commit();
                }
                catch (Exception e)
                {
                    db2.Rollback();
                    Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"PopulateCardChoiceTable", "Exception"},
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                    });
                }
            }
        }

        /// <summary>
        /// Adds Numbers 0 to qty-1 for kind cc, storing the enum's number in Cc and its text in
        /// Set. Example: qty 20 inserts Numbers 0 through 19.
        /// </summary>
        private void InsertCC(CC cc, int qty)
        {
            var choice = (int)cc;
            // The check is per kind, so raising qty later adds nothing to a kind that already has
            // rows.
            if (db2.Query<int>("SELECT 1 FROM CARDCHOICE WHERE CC = ?", choice).Count == 0)
            {
                var cardChoices = Enumerable.Range(0, qty).Select(i => new CardChoice { Cc = choice, Number = i, Set = cc.Text() });
                var insertAllResult = db2.InsertAll(cardChoices, true);
            }
        }

        /// <summary>
        /// Clears every selection flag across the four tables in one transaction, so a failure
        /// leaves all four as they were.
        /// </summary>
        public void RemoveSelected()
        {
            lock (l)
            {
                db2.BeginTransaction();
                try
                {
                    db2.Execute(@"UPDATE CategoryGroup SET IsToggled = 0");
                    db2.Execute(@"UPDATE Category SET Selected = 0");
                    db2.Execute(@"UPDATE CardChoice SET IsToggled = 0");
                    db2.Execute(@"UPDATE Phrase SET Selected = 0");
                    db2.Commit();
                }
                catch (Exception e)
                {
                    db2.Rollback();
                    Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"RemoveSelected", "Exception"},
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                    });
                }
            }
        }


        /// <summary>
        /// Marks every card set of the current kind, and the phrases it covers, as selected in one
        /// transaction under l; every statement here writes 1. Only Cat, JFBP1–3 and JLPT1–5 have
        /// cases; for H and F1–F5 nothing changes and the empty transaction commits.
        /// </summary>
        public void UpdateSelected(bool selected)
        {

            lock (l)
            {
                db2.BeginTransaction();
                try
                {
                    // Level kinds set all CardChoice rows of the kind and every phrase of that
                    // level; sql keeps the latest statement for the crash report.
                    switch (Settings.Cc)
                    {
                        case CC.Cat:
                            sql = @"UPDATE Category SET Selected = 1";
                            db2.Execute(sql);
                            sql = @"UPDATE CategoryGroup SET IsToggled = 1";
                            db2.Execute(sql);
                            sql = @"UPDATE Phrase SET Selected = 1";
                            db2.Execute(sql);
                            break;

                        case CC.JFBP1:
                            sql = @"UPDATE CardChoice SET IsToggled = 1 WHERE CC = " + (int)CC.JFBP1;
                            db2.Execute(sql);
                            sql = @"UPDATE Phrase SET Selected = 1 WHERE JapaneseForBusyPeople = 1";
                            db2.Execute(sql);
                            break;

                        case CC.JFBP2:
                            sql = @"UPDATE CardChoice SET IsToggled = 1 WHERE CC = " + (int)CC.JFBP2;
                            db2.Execute(sql);
                            sql = @"UPDATE Phrase SET Selected = 1 WHERE JapaneseForBusyPeople = 2";
                            db2.Execute(sql);
                            break;

                        case CC.JFBP3:
                            sql = @"UPDATE CardChoice SET IsToggled = 1 WHERE CC = " + (int)CC.JFBP3;
                            db2.Execute(sql);
                            sql = @"UPDATE Phrase SET Selected = 1 WHERE JapaneseForBusyPeople = 3";
                            db2.Execute(sql);
                            break;

                        case CC.JLPT1:
                            sql = @"UPDATE CardChoice SET IsToggled = 1 WHERE CC = " + (int)CC.JLPT1;
                            db2.Execute(sql);
                            sql = @"UPDATE Phrase SET Selected = 1 WHERE JLPT = 1";
                            db2.Execute(sql);
                            break;

                        case CC.JLPT2:
                            sql = @"UPDATE CardChoice SET IsToggled = 1 WHERE CC = " + (int)CC.JLPT2;
                            db2.Execute(sql);
                            sql = @"UPDATE Phrase SET Selected = 1 WHERE JLPT = 2";
                            db2.Execute(sql);
                            break;

                        case CC.JLPT3:
                            sql = @"UPDATE CardChoice SET IsToggled = 1 WHERE CC = " + (int)CC.JLPT3;
                            db2.Execute(sql);
                            sql = @"UPDATE Phrase SET Selected = 1 WHERE JLPT = 3";
                            db2.Execute(sql);
                            break;

                        case CC.JLPT4:
                            sql = @"UPDATE CardChoice SET IsToggled = 1 WHERE CC = " + (int)CC.JLPT4;
                            db2.Execute(sql);
                            sql = @"UPDATE Phrase SET Selected = 1 WHERE JLPT = 4";
                            db2.Execute(sql);
                            break;

                        case CC.JLPT5:
                            sql = @"UPDATE CardChoice SET IsToggled = 1 WHERE CC = " + (int)CC.JLPT5;
                            db2.Execute(sql);
                            sql = @"UPDATE Phrase SET Selected = 1 WHERE JLPT = 5";
                            db2.Execute(sql);
                            break;
                    }
                    db2.Commit();
                } catch (Exception e)
                {
                    db2.Rollback();
                    Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"RunExecute", "Exception"},
                        {"sql", sql },
                        {"Device Model", DeviceInfo.Model }
                        });
                }
            }
        }

        /// <summary>
        /// Newest ten rows by CosmosId; runs without l or a catch, so a query failure throws to the
        /// caller.
        /// </summary>
        public List<CosmosRow> GetCosmosLimit10()
        {
            sql1 = string.Format(@"SELECT CosmosId, SerializedType, SerializedItem FROM CosmosRow ORDER BY CosmosId DESC LIMIT 10");
            var results = db2.Query<CosmosRow>(sql1).ToList();
            return results;
        }

        /// <summary>
        /// Inserts directly on db2, outside l and outside RunExecute's transaction.
        /// </summary>
        public void AddCosmos(string serializedType, string serializedItem)
        {
            var rt = db2.Insert(new CosmosRow { SerializedType = serializedType, SerializedItem = serializedItem });
        }

        /// <summary>
        /// The id is written as a quoted literal; RunExecute runs it in its own transaction under
        /// l.
        /// </summary>
        public void DeleteCosmos(int cosmosId)
        {
            sql = string.Format(@"DELETE FROM CosmosRow WHERE CosmosId = '{0}'", cosmosId);
            RunExecute(sql);
        }

        #endregion

        #region Statistics

        /// <summary>
        /// fromDate uses the same seconds-since-Unix-epoch units as UtcNow; only strictly newer
        /// rows return, highest QuizId first.
        /// </summary>
        public List<QuizHistory> GetQuizHistory(int fromDate)
        {
            sql1 = string.Format(@"SELECT QuizId, Cards, Score, UtcNow, Viewed, Deck FROM QUIZHISTORY WHERE UtcNow > {0} ORDER BY QuizId DESC", fromDate);
            var results = db2.Query<QuizHistory>(sql1).ToList();
            return results;
        }

        /// <summary>
        /// The five highest QuizIds, regardless of time.
        /// </summary>
        public List<QuizHistory> GetQuizHistoryLimit5()
        {
            sql1 = string.Format(@"SELECT QuizId, Cards, Score, UtcNow, Viewed, Deck FROM QUIZHISTORY ORDER BY QuizId DESC LIMIT 5");
            var results = db2.Query<QuizHistory>(sql1).ToList();
            return results;
        }


        /// <summary>
        /// One row per day; YYMMDD is fixed-width and zero-padded, so sorting it as text descends
        /// by date within one century.
        /// </summary>
        public List<ViewHistory> GetViewHistory(int fromDate)
        {
            sql1 = string.Format(@"SELECT YYMMDD, LEARN, PRACTICE, QUIZ FROM VIEWHISTORY WHERE UtcNow > {0} ORDER BY YYMMDD DESC", fromDate);
            var results = db2.Query<ViewHistory>(sql1).ToList();
            return results;
        }


        /// <summary>
        /// Same shape as GetViewHistory, but these columns hold seconds, as AddScreenHistory adds
        /// them.
        /// </summary>
        public List<ScreenHistory> GetScreenHistory(int fromDate)
        {
            sql1 = string.Format(@"SELECT YYMMDD, LEARN, PRACTICE, QUIZ FROM SCREENHISTORY WHERE UtcNow > {0} ORDER BY YYMMDD DESC", fromDate);
            var results = db2.Query<ScreenHistory>(sql1).ToList();
            return results;
        }

        /// <summary>
        /// Counts one view for the current mode in today's row. It first increments that mode's
        /// column; a count of 0 means no row exists for today, so one is inserted with 1 in that
        /// mode's column and 0 elsewhere. Settings.Mode.Text() is spliced in as a column name, so
        /// it must name a VIEWHISTORY column.
        /// </summary>
        public void AddViewHistory()
        {
            GetDates(out yymmdd, out utcNow);
            var ModeText = Settings.Mode.Text();
            // This local rc hides the rc field, which stays untouched.
            var rc = RunExecute(@"UPDATE VIEWHISTORY SET " + ModeText + " = " + ModeText + " + 1 WHERE YYMMDD = " + "'" + yymmdd + "' ");

            if (rc == 0)
            {
                lock (l)
                {
                    // Example: the first Practice view of the day inserts Learn 0, Practice 1,
                    // Quiz 0.
                    db2.Insert(new ViewHistory { YYMMDD = yymmdd, UtcNow = (int)Math.Truncate(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds), Learn = Settings.Mode.IsLearn() ? 1 : 0, Practice = Settings.Mode.IsPractice() ? 1 : 0, Quiz = Settings.Mode.IsQuiz() ? 1 : 0 });
                }
            }
        }

        /// <summary>
        /// Records a quiz result keyed by quiz id: an existing row gets the new viewed and score
        /// values; if none matched, a row is inserted with the card count and the deck title, and a
        /// new row starts with Viewed 1. The card count uses App.viewablePhrases when set,
        /// otherwise it recomputes the Quiz-mode viewable list, which may fill App.selectedPhrases
        /// on the way.
        /// </summary>
        public void AddQuizHistory(int quiz, int score, int viewed)
        {
            var rc = RunExecute(string.Format(@"UPDATE QUIZHISTORY SET VIEWED = {0}, SCORE = {1} WHERE QuizId = '{2}' ", viewed, score, quiz));
            if (rc == 0)
            {
                var quizHistory = new QuizHistory
                {
                    QuizId = quiz,
                    Cards = (App.viewablePhrases ?? GetViewablePhrases(MO.Quiz)).Count,
                    Score = score,
                    UtcNow = (int)Math.Truncate(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds),
                    Viewed = 1,
                    Deck = Deck.GetTitle()
                };
                var insertResult = db2.Insert(quizHistory);
            }
        }

        /// <summary>
        /// Removes one quiz row in its own transaction.
        /// </summary>
        public void DeleteQuizHistory(int quiz)
        {
            sql = string.Format(@"DELETE FROM QUIZHISTORY WHERE QuizId = '{0}'", quiz);
            RunExecute(sql);
        }

        /// <summary>
        /// Adds Seconds of screen time to today's column for the current mode, using the same
        /// update-then-insert pattern as AddViewHistory. Example: 30 seconds in Practice adds 30 to
        /// an existing Practice value; with no row for today, one is inserted with Learn 0,
        /// Practice 30, Quiz 0.
        /// </summary>
        public void AddScreenHistory(int Seconds)
        {
            GetDates(out yymmdd, out utcNow);

            var ModeText = Settings.Mode.Text();
            // {0} and {1} are the same column, so the statement reads as column = column +
            // Seconds.
            sql = string.Format(@"UPDATE SCREENHISTORY SET {0} = {1} + {2} WHERE YYMMDD = '{3}'", ModeText, ModeText, Seconds, yymmdd);
            var rc = RunExecute(sql);
            if (rc == 0)
            {
                db2.Insert(new ScreenHistory
                {
                    YYMMDD = yymmdd,
                    UtcNow = (int)Math.Truncate(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds),
                    Learn = Settings.Mode == MO.Learn ? Seconds : 0,
                    Practice = Settings.Mode == MO.Practice ? Seconds : 0,
                    Quiz = Settings.Mode == MO.Quiz ? Seconds : 0
                });
            }
        }

        #endregion


        /// <summary>
        /// sqlite-net's CreateTable creates each table when absent and adds columns missing from an
        /// existing one, so this can run on every start. The indexes, guarded by IF NOT EXISTS,
        /// cover Phrase columns used in the WHERE and JOIN clauses here, such as Hidden, TwoHash,
        /// Selected and CategoryId.
        /// </summary>
        public void CreateTables()
        {
            db2.CreateTable<CategoryGroup>();
            db2.CreateTable<Category>();
            db2.CreateTable<CategoryGroupSource>();
            db2.CreateTable<CategorySource>();
            db2.CreateTable<CosmosRow>();
            db2.CreateTable<PerfRow>();
            db2.CreateTable<Phrase>();
            db2.CreateTable<PhraseSource>();
            db2.CreateTable<Setting>();
            db2.CreateTable<CardChoice>();
            db2.CreateTable<ScreenHistory>();
            db2.CreateTable<ViewHistory>();
            db2.CreateTable<QuizHistory>();

            db2.Execute("CREATE INDEX IF NOT EXISTS idx_Phrase_Hidden  ON Phrase(Hidden)");
            db2.Execute("CREATE INDEX IF NOT EXISTS idx_Phrase_TwoHash  ON Phrase(TwoHash)");
            db2.Execute("CREATE INDEX IF NOT EXISTS idx_Phrase_PhraseNum  ON Phrase(PhraseNum)");
            db2.Execute("CREATE INDEX IF NOT EXISTS idx_Phrase_Selected  ON Phrase(Selected)");
            db2.Execute("CREATE INDEX IF NOT EXISTS idx_Phrase_Viewed  ON Phrase(Viewed)");
            db2.Execute("CREATE INDEX IF NOT EXISTS idx_Phrase_CategoryId  ON Phrase(CategoryId)");
        }

        /// <summary>
        /// Reads every PhraseSource row from App.DB's db1 and stamps three bucket numbers onto each
        /// from Id's hash code. The statement lambda makes Select run in memory and lazily, so the
        /// hashing happens when the caller enumerates, here in PopulateTables' ToList. C# % keeps
        /// the sign of the dividend, hence Math.Abs: a hash of -37 gives -37 % 20 = -17, stored as
        /// 17, so TwoHash lies in 0–19, OneHash in 0–9 and ThreeHash in 0–49. Buckets stay stable
        /// only if Id's hash code is the same on every run.
        /// </summary>
        public static IEnumerable<PhraseSource> GetPhraseSources(IEnumerable<CategorySource> categorySources)
        {
            return App.DB.db1.Table<PhraseSource>().Select(item =>
            {
                item.OneHash = Math.Abs(item.Id.GetHashCode() % 10);
                item.TwoHash = Math.Abs(item.Id.GetHashCode() % 20);
                item.ThreeHash = Math.Abs(item.Id.GetHashCode() % 50);
                return item;
            });
        }


        /// <summary>
        /// Merges CategorySource into Category in one transaction: drops categories gone from the
        /// source, adds new ones unselected, then refreshes every name. INSERT OR IGNORE skips rows
        /// whose key already exists, so existing categories keep their Selected value. Statements
        /// run with inTran false because sqlite-net will not begin a transaction while one is open;
        /// errors in them are reported inside RunExecute, so this catch sees only BeginTransaction
        /// or Commit failures.
        /// </summary>
        public void PopulateCategory()
        {
            db2.BeginTransaction();
            try
            {
                RunExecute(@"DELETE FROM Category WHERE Id NOT IN (SELECT Id FROM CategorySource)", false);
                RunExecute(@"INSERT OR IGNORE INTO Category (Id, GroupId, Name, Selected) SELECT CS.Id, CS.GroupId, CS.Name, 0 FROM CategorySource AS CS", false);
                RunExecute(@"UPDATE Category SET Name = (SELECT Name FROM CategorySource WHERE Id = Category.Id)", false);
                db2.Commit();
            }
            catch (Exception e)
            {
                db2.Rollback();
                Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"PopulateData", "Exception"},
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                        });
            }
        }

        /// <summary>
        /// Same three-step merge for CategoryGroup, with new groups starting at IsToggled 0.
        /// </summary>
        public void PopulateCategoryGroup()
        {
            db2.BeginTransaction();
            try
            {
                RunExecute(@"DELETE FROM CategoryGroup WHERE Id NOT IN (SELECT Id FROM CategoryGroupSource)", false);
                RunExecute(@"INSERT OR IGNORE INTO CategoryGroup (Id, Name, IsToggled) SELECT CS.Id, CS.Name, 0 FROM CategoryGroupSource AS CS", false);
                RunExecute(@"UPDATE CategoryGroup SET Name = (SELECT Name FROM CategoryGroupSource WHERE Id = CategoryGroup.Id)", false);
                db2.Commit();
            }
            catch (Exception e)
            {
                db2.Rollback();
                Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"PopulateCategoryGroup", "Exception"},
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                        });
            }
        }

        /// <summary>
        /// Merges PhraseSource into Phrase in one transaction, keyed by PhraseId. New phrases start
        /// with Hidden, Selected, Viewed, Points, Score and F1–F5 at 0. The refresh step copies
        /// only content and level columns, so user state survives a rebuild, and CategoryId,
        /// PhraseNum and the three hash columns of an existing phrase keep the values from its
        /// first insert.
        /// </summary>
        public void PopulatePhrase()
        {
            db2.BeginTransaction();
            try
            {
                RunExecute(@"DELETE FROM Phrase WHERE NOT EXISTS(SELECT 1 FROM PhraseSource PS WHERE PS.Id = Phrase.PhraseId)", false);

                RunExecute(@"INSERT OR IGNORE INTO Phrase(CategoryId, PhraseId, PhraseNum, English, Romaji, Kana, Kanji, Modified, WordType, Hidden, OneHash, TwoHash, ThreeHash,FrequencyA, FrequencyB, FrequencyC, JapaneseForBusyPeople, Jlpt, Selected, Viewed, Points, Score, F1, F2, F3, F4, F5) SELECT ps.CategoryId, ps.Id, ps.PhraseNum, ps.English, ps.Romaji, ps.Kana, ps.Kanji, ps.Modified, ps.WordType, 0, ps.OneHash, ps.TwoHash, ps.ThreeHash, ps.FrequencyA, ps.FrequencyB, ps.FrequencyC, ps.JapaneseForBusyPeople, ps.Jlpt, 0, 0, 0, 0, 0, 0, 0, 0, 0 FROM PhraseSource AS ps", false);
                // Each correlated subquery looks up the source row by Phrase.PhraseId; the earlier
                // delete leaves only phrases that have one, so no column is set to null.
                RunExecute(@"UPDATE Phrase SET English = (SELECT English FROM PhraseSource WHERE Id = Phrase.PhraseId), Romaji = (SELECT Romaji FROM PhraseSource WHERE Id = Phrase.PhraseId), Kana = (SELECT Kana FROM PhraseSource WHERE Id = Phrase.PhraseId), Kanji = (SELECT Kanji FROM PhraseSource WHERE Id = Phrase.PhraseId), Modified = (SELECT Modified FROM PhraseSource WHERE Id = Phrase.PhraseId), WordType = (SELECT WordType FROM PhraseSource WHERE Id = Phrase.PhraseId), FrequencyA = (SELECT FrequencyA FROM PhraseSource WHERE Id = Phrase.PhraseId), FrequencyB  = (SELECT FrequencyB FROM PhraseSource WHERE Id = Phrase.PhraseId), FrequencyC = (SELECT FrequencyC FROM PhraseSource WHERE Id = Phrase.PhraseId), JapaneseForBusyPeople = (SELECT JapaneseForBusyPeople FROM PhraseSource WHERE Id = Phrase.PhraseId), Jlpt = (SELECT Jlpt FROM PhraseSource WHERE Id = Phrase.PhraseId)", false);
                db2.Commit();
            }
            catch (Exception e)
            {
                db2.Rollback();
                Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"PopulatePhrase", "Exception"},
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                        });
            }
        }

        /// <summary>
        /// Replaces the three source tables in db2 wholesale, in one transaction under l, so a
        /// failure leaves the old copies in place. Deletes run before inserts, so rows from an
        /// older source never mix with new ones.
        /// </summary>
        public void PopulateSourceTables(List<CategoryGroupSource> categoryGroupSources, List<CategorySource> categorySources, List<PhraseSource> phraseSources)
        {
            lock (l)
            {
                db2.BeginTransaction();
                try
                {
                    db2.DeleteAll<CategoryGroupSource>();
                    db2.DeleteAll<CategorySource>();
                    db2.DeleteAll<PhraseSource>();

                    db2.InsertAll(categoryGroupSources, true);
                    db2.InsertAll(categorySources, true);
                    db2.InsertAll(phraseSources, true);

                    db2.Commit();
                }
                catch (Exception e)
                {
                    db2.Rollback();
                    Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"PopulateSourceTables", "Exception"},
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                        });
                }

            }
        }

        /// <summary>
        /// Rebuilds db2 from db1 when db1's DbSecs is greater than the stored DbSecsNow. The order
        /// matters: the source tables must be copied before the merges read them from db2. The new
        /// seconds and date are stored last, so if anything throws before those writes, the next
        /// call compares against the old value and rebuilds again.
        /// </summary>
        public void PopulateTables()
        {
            Settings.DbDateNew = db1.ExecuteScalar<string>(@"SELECT VALUE FROM StatsSource WHERE Type = ?", "DbDate");
            Settings.DbSecsNew = db1.ExecuteScalar<string>(@"SELECT VALUE FROM StatsSource WHERE Type = ?", "DbSecs");

            // Compared as BigInteger so long digit strings cannot overflow; a null or non-numeric
            // value makes Parse throw, and nothing here catches it.
            if (BigInteger.Parse(Settings.DbSecsNew) > BigInteger.Parse(Settings.DbSecsNow))
            {
                var categoryGroupSources = App.DB.db1.Table<CategoryGroupSource>().ToList();
                var categorySources = App.DB.db1.Table<CategorySource>().ToList();
                var phraseSources = GetPhraseSources(categorySources);
                App.DB.PopulateSourceTables(categoryGroupSources, categorySources, phraseSources.ToList());

                App.DB.PopulateCardChoiceTable();
                App.DB.PopulateCategoryGroup();
                App.DB.PopulateCategory();
                App.DB.PopulatePhrase();

                App.DB.UpdSet(SET.DbSecsNow, Settings.DbSecsNew);
                App.DB.UpdSet(SET.DbDateNow, Settings.DbDateNew);
            }
        }

        #region Perf

        /// <summary>
        /// Reads back every PerfRow, only its PerfItem column.
        /// </summary>
        public List<PerfRow> GetPerf()
        {
            sql1 = string.Format(@"SELECT PerfItem FROM PerfRow");
            var results = db2.Query<PerfRow>(sql1).ToList();
            return results;
        }

        /// <summary>
        /// Adds one row holding the fixed text Test.
        /// </summary>
        public void AddPerf()
        {
            var rt = db2.Insert(new PerfRow { PerfItem = "Test" });
        }

        /// <summary>
        /// Empties PerfRow in its own transaction.
        /// </summary>
        public void DeletePerf()
        {
            sql = "DELETE FROM PerfRow";
            RunExecute(sql);
        }

        #endregion


        /// <summary>
        /// Loads only the level and flag columns of every phrase under l and counts each group in
        /// memory, one pass per count. Columns not selected keep their defaults in the Phrase
        /// objects.
        /// </summary>
        public PhraseCounts GetPhraseCounts()
        {
            lock (l)
            {
                var phrases = db2.Query<Phrase>(@"SELECT JapaneseForBusyPeople, JLPT, Hidden, F1, F2, F3, F4, F5 FROM Phrase").ToList();

                return new PhraseCounts
                {
                    All = phrases.Count(),
                    JFBP1 = phrases.Count(x => x.JapaneseForBusyPeople == 1),
                    JFBP2 = phrases.Count(x => x.JapaneseForBusyPeople == 2),
                    JFBP3 = phrases.Count(x => x.JapaneseForBusyPeople == 3),
                    JLPT1 = phrases.Count(x => x.Jlpt == 1),
                    JLPT2 = phrases.Count(x => x.Jlpt == 2),
                    JLPT3 = phrases.Count(x => x.Jlpt == 3),
                    JLPT4 = phrases.Count(x => x.Jlpt == 4),
                    JLPT5 = phrases.Count(x => x.Jlpt == 5),
                    Hidden = phrases.Count(x => x.Hidden),
                    F1 = phrases.Count(x => x.F1),
                    F2 = phrases.Count(x => x.F2),
                    F3 = phrases.Count(x => x.F3),
                    F4 = phrases.Count(x => x.F4),
                    F5 = phrases.Count(x => x.F5),
                };
            }
        }

        /// <summary>
        /// Returns the cards for a mode from the App.selectedPhrases cache, loading it on first use
        /// or when force is set, so a selection change shows up only after force or a reset of that
        /// cache. Every mode drops hidden phrases; Practice also keeps only Points &lt;= pts.
        /// Example: pts 1 keeps phrases with 0 or 1 point and drops those with 2. An unknown mode
        /// throws.
        /// </summary>
        public List<Phrase> GetViewablePhrases(MO mode, int pts = 0, bool force = false)
        {
            if (force || App.selectedPhrases == null)
            {
                App.selectedPhrases = App.DB.GetSelectedPhrases();
            }
            return mode switch
            {
                MO.Learn => App.selectedPhrases.Where(x => !x.Hidden).ToList(),
                MO.Practice => App.selectedPhrases.Where(x => !x.Hidden).Where(x => x.Points <= pts).ToList(),
                MO.Quiz => App.selectedPhrases.Where(x => !x.Hidden).ToList(),
                MO.Anki => App.selectedPhrases.Where(x => !x.Hidden).ToList(),
                _ => throw new InvalidEnumArgumentException("Unhandled value: " + mode.ToString()),
            };
        }

        /// <summary>
        /// Sorts by PhraseId in memory. If the query fails, RunQuery returns null and OrderBy
        /// throws ArgumentNullException.
        /// </summary>
        public List<Phrase> GetSelectedPhrases()
        {
            return RunQuery<Phrase>("SELECT * FROM Phrase WHERE Selected = 1").OrderBy(x => x.PhraseId).ToList();
        }

        /// <summary>
        /// Returns the phrases of one card set of the current kind. The CreateSQL1/2/3 overloads
        /// that take an id or a filter write the shared sql field, then the flag clean-up runs,
        /// then sql is queried. For Cat, id is a Category Id; for the level kinds it is a
        /// CardChoice Id; for H and F1–F5 it is not used.
        /// </summary>
        public List<Phrase> GetPhrasesForCardSet(int id)
        {
            switch (Settings.Cc)
            {
                case CC.Cat:
                    CreateSQL1(id);
                    break;
                case CC.JFBP1:
                    CreateSQL2(id, "P.JapaneseForBusyPeople = 1");
                    break;
                case CC.JFBP2:
                    CreateSQL2(id, "P.JapaneseForBusyPeople = 2");
                    break;
                case CC.JFBP3:
                    CreateSQL2(id, "P.JapaneseForBusyPeople = 3");
                    break;
                case CC.JLPT1:
                    // JLPT1 passes ThreeHash to match its 50-row CardChoice numbering.
                    CreateSQL2(id, "P.JLPT = 1", "ThreeHash");
                    break;
                case CC.JLPT2:
                    CreateSQL2(id, "P.JLPT = 2");
                    break;
                case CC.JLPT3:
                    CreateSQL2(id, "P.JLPT = 3");
                    break;
                case CC.JLPT4:
                    CreateSQL2(id, "P.JLPT = 4");
                    break;
                case CC.JLPT5:
                    CreateSQL2(id, "P.JLPT = 5");
                    break;
                case CC.H:
                    CreateSQL3("P.Hidden = 1");
                    break;
                case CC.F1:
                    CreateSQL3("P.F1 = 1");
                    break;
                case CC.F2:
                    CreateSQL3("P.F2 = 1");
                    break;
                case CC.F3:
                    CreateSQL3("P.F3 = 1");
                    break;
                case CC.F4:
                    CreateSQL3("P.F4 = 1");
                    break;
                case CC.F5:
                    CreateSQL3("P.F5 = 1");
                    break;
                default:
                    throw new InvalidEnumArgumentException("Unhandled value: " + Settings.Cc.ToString());
            }
            // Flags are cleared on hidden phrases before the query runs, so a hidden card never
            // also appears in a flag set; the cached counts are dropped as the tags may change.
            if (RunExecute("UPDATE PHRASE SET F1 = 0, F2 = 0, F3 = 0, F4 = 0, F5 = 0 WHERE Hidden = 1") > 0)
            {
                App.cardSetWithWordCount = null;
                App.phraseCounts = null;
            }
            // Same null rule as GetSelectedPhrases: a failed query throws in OrderBy.
            return RunQuery<Phrase>(sql).OrderBy(x => x.PhraseId).ToList();
        }

        /// <summary>
        /// Selects one category's phrases with the card text and flag columns.
        /// </summary>
        private void CreateSQL1(int id)
        {
            sql = @"SELECT English, Romaji, Kana, Kanji, F1, F2, F3, F4, F5, Hidden, PhraseId, PhraseNum FROM Phrase "
                + string.Format(@"WHERE CategoryId = {0}", id);
        }
        /// <summary>
        /// Writes sql, unlike the CreateSQL2 overload that fills sql1 and sql2. Example: id 4 with
        /// P.JLPT = 3 joins on TwoHash and ends with WHERE CC.Id = 4 AND P.JLPT = 3.
        /// </summary>
        private void CreateSQL2(int id, string param, string hash = "TwoHash")
        {
            // F3 appears twice in the column list; it maps to the same property either way. JLPT1
            // joins on ThreeHash, as its 50 sets are built on it; the other levels on TwoHash.
            sql = @"SELECT English, Romaji, Kana, Kanji, F1, F2, F3, F3, F4, F5, Hidden, PhraseId, PhraseNum FROM CardChoice AS CC "
                + @"JOIN Phrase AS P ON P." + hash + " = CC.Number "
                + string.Format(@"WHERE CC.Id = {0} AND {1}", id, param);
        }
        /// <summary>
        /// Selects every phrase with one flag set; param uses the alias P, as in P.F2 = 1.
        /// </summary>
        private void CreateSQL3(string param)
        {
            sql = @"SELECT English, Romaji, Kana, Kanji, F1, F2, F3, F3, F4, F5, Hidden, PhraseId, PhraseNum FROM Phrase AS P WHERE " + param;
        }

        /// <summary>
        /// Sets one phrase's Points; the id is quoted after EscapeSql doubles any single quote.
        /// </summary>
        public void SetPoints(string phraseId, int pts)
        {
            RunExecute(@"UPDATE phrase SET Points = " + pts.ToString() + @" WHERE PhraseId = '" + EscapeSql(phraseId) + @"'");
        }

        /// <summary>
        /// Takes one point off each selected phrase that has points, flooring at 0. Which phrases
        /// qualify comes from the freshly loaded list, and the CASE keeps a stored 0 from going
        /// negative.
        /// </summary>
        public void ReducePointsByOne()
        {
            var dbPhrases = GetSelectedPhrases();

            var phrases = dbPhrases.Where(x => x.Points > 0).ToList();

            // No phrase has points, so the update is skipped.
            if (phrases.Count == 0)
            {
                return;
            }

            // Example: ids a and it's become 'a','it''s'.
            string phraseIds = string.Join(",", phrases.Select(x => "'" + EscapeSql(x.PhraseId) + "'"));
            App.DB.RunExecute(
                "UPDATE PHRASE SET POINTS = CASE WHEN POINTS >= 1 THEN (POINTS - 1) ELSE 0 END WHERE PHRASEID IN (" + phraseIds + ")");
        }

        public void ReducePointsToZero()
        {
            RunExecute(@"UPDATE Phrase SET Points = 0 WHERE Selected = 1");
        }

        /// <summary>
        /// Reduces points for phrases in the given list that still have points, per Settings.Prm:
        /// All decrements each of them, Random decrements one chosen uniformly. Returns true when
        /// the update reports changed rows. Example: points 2, 0 and 1 give two candidates; All
        /// updates both, Random uses rand.Next(2) to pick index 0 or 1.
        /// </summary>
        public bool ReducePoints(List<Phrase> selectedPhrases)
        {
            var phrases = selectedPhrases.Where(x => x.Points > 0).ToList();
            // An empty list, or one where every phrase has 0 points, returns false without
            // touching the store.
            if (phrases == null || phrases.Count == 0)
            {
                return false;
            }

            switch (Settings.Prm)
            {
                case PRM.All:
                    string phraseIds = string.Join(",", phrases.Select(x => "'" + EscapeSql(x.PhraseId) + "'"));
                    sql = "UPDATE PHRASE SET POINTS = CASE WHEN POINTS >= 1 THEN (POINTS - 1) ELSE 0 END WHERE PHRASEID IN (" + phraseIds + ")";
                    break;

                case PRM.Random:

                    var phraseId = phrases[rand.Next(phrases.Count)].PhraseId;
                    sql = "UPDATE PHRASE SET POINTS = CASE WHEN POINTS >= 1 THEN (POINTS - 1) ELSE 0 END WHERE PHRASEID = '" + EscapeSql(phraseId) + @"'";
                    break;
                default:
                    // Any other Prm value changes nothing and reports false.
                    return false;
            }
            rc1 = App.DB.RunExecute(sql);
            if (rc1 > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marks all selected phrases unviewed in one transaction.
        /// </summary>
        public void UpdatePhraseSetViewedFalse()
        {
            sql = string.Format(@"UPDATE Phrase SET Viewed = 0 WHERE Selected = 1");
            App.DB.RunExecute(sql);
        }

        /// <summary>
        /// Clears Score to null for all selected phrases.
        /// </summary>
        public void UpdatePhraseSetScoreNull()
        {
            sql = string.Format(@"UPDATE Phrase SET Score = null WHERE Selected = 1");
            App.DB.RunExecute(sql);
        }

        /// <summary>
        /// Clears Score for one phrase, matched by its escaped PhraseId.
        /// </summary>
        public void UpdatePhraseSetScoreNull(string phraseId)
        {
            sql = string.Format(@"UPDATE Phrase SET Score = null WHERE PhraseId = '{0}'", EscapeSql(phraseId));
            App.DB.RunExecute(sql);
        }

        /// <summary>
        /// Sets one 0/1 column, named by the enum's Text(), on one phrase; true is stored as 1.
        /// </summary>
        public void UpdatePhrase(PHRASE phraseColumn, bool value, string phraseId)
        {
            sql = string.Format(@"UPDATE Phrase SET " + phraseColumn.Text() + " = {0} WHERE PhraseId = '{1}'", value ? 1 : 0,
                EscapeSql(phraseId));
            App.DB.RunExecute(sql);
        }

        /// <summary>
        /// Sets two 0/1 columns on every Phrase row: there is no WHERE clause, and
        /// wherePhraseColumn names the second column to set, not a filter.
        /// </summary>
        public void UpdatePhrase(PHRASE phraseColumn, bool value1, PHRASE wherePhraseColumn, bool value2)
        {
            sql = string.Format(@"UPDATE Phrase SET " + phraseColumn.Text() + " = {0} , " + wherePhraseColumn.Text() + @" = {1} ", value1 ? 1 : 0,
                 value2 ? 1 : 0);
            App.DB.RunExecute(sql);
        }

        /// <summary>
        /// Sets two 0/1 columns on one phrase; wherePhraseColumn is again a column to set, and only
        /// PhraseId filters.
        /// </summary>
        public void UpdatePhrase(PHRASE phraseColumn, bool newValue, PHRASE wherePhraseColumn, bool wherePhraseColumnValue, string phraseId)
        {
            sql = string.Format(@"UPDATE Phrase SET " + phraseColumn.Text() + " = {0} , " + wherePhraseColumn.Text() + @" = {1} WHERE PhraseId = '{2}'", newValue ? 1 : 0,
                wherePhraseColumnValue ? 1 : 0, EscapeSql(phraseId));
            App.DB.RunExecute(sql);
        }

        /// <summary>
        /// Rewrites one value across the whole column. Example: Points with newValue 0 and oldValue
        /// 3 sets every Points of 3 to 0 and leaves other values alone.
        /// </summary>
        public void UpdatePhrase(PHRASE phraseColumn, int newValue, int oldValue)
        {
            sql = string.Format(@"UPDATE Phrase SET " + phraseColumn.Text() + @"  = {0} WHERE " + phraseColumn.Text() + @" = {1}", newValue, oldValue);
            App.DB.RunExecute(sql);
        }

        /// <summary>
        /// Sets the column to newValue on every Phrase row.
        /// </summary>
        public void UpdatePhrase(PHRASE phraseColumn, int newValue)
        {
            App.DB.RunExecute(string.Format(@"UPDATE Phrase SET " + phraseColumn.Text() + @"  = {0} ", newValue));
        }

        /// <summary>
        /// Settings are keyed by the enum member's name.
        /// </summary>
        public void DeleteSetting(SET setting)
        {
            RunExecute("DELETE FROM Setting WHERE Type = '" + EscapeSql(setting.ToString()) + "'");
        }

        /// <summary>
        /// Empties the settings table; each later GetSet then writes and returns its default.
        /// </summary>
        public void DeleteAllSettings()
        {
            RunExecute("DELETE FROM Setting");
        }

        /// <summary>
        /// Reads a 0/1 flag; the string overload writes the default text when the key is missing.
        /// Anything other than 0 or 1 is overwritten with the default, which is returned. Example:
        /// a stored 2 parses but fails isValid, so nullState is saved and returned; a stored x
        /// fails parsing, leaving result 0, and success being false sends it the same way.
        /// </summary>
        public bool GetSet(SET setting, bool nullState)
        {
            bool success = int.TryParse(GetSet(setting, nullState ? "1" : "0"), out int result);
            bool isValid = result == 0 || result == 1;

            if (success && isValid)
            {
                return result == 1 ? true : false;
            }
            UpdSet(setting, nullState ? 1 : 0);
            return nullState;
        }

        /// <summary>
        /// Reads an integer; a non-numeric stored value is replaced by nullState, which is
        /// returned.
        /// </summary>
        public int GetSet(SET setting, int nullState)
        {
            if (int.TryParse(GetSet(setting, nullState.ToString()), out int result))
            {
                return result;
            }

            UpdSet(setting, nullState);
            return nullState;
        }

        // Cannot have overloading parameters with only different generic types.
        public int GetSet(SET setting, int nullState, Type enumType)
        {
            // Beyond parsing, the number must be a defined member of enumType; a stored 99 for an
            // enum without 99 is reset to nullState.
            bool success = int.TryParse(GetSet(setting, nullState.ToString()), out int result);
            bool isDefined = Enum.IsDefined(enumType, result);

            if (success && isDefined)
            {
                return result;
            }

            UpdSet(setting, nullState);
            return nullState;

        }

        /// <summary>
        /// Base reader for the other GetSet overloads. A null or empty stored value counts as
        /// missing: the default is written and returned. UpdSet takes l again, which the reentrant
        /// lock allows on this thread.
        /// </summary>
        public string GetSet(SET setting, string nullState)
        {
            var s = setting.ToString();

            lock (l)
            {
                var val = db2.ExecuteScalar<string>(@"SELECT VALUE FROM Setting WHERE Type = ?", setting.ToString());
                if (!string.IsNullOrEmpty(val))
                {
                    return val;
                }
                UpdSet(setting, nullState);
                return nullState;
            }

        }

        /// <summary>
        /// Upserts one setting: sqlite-net's Update matches the row by primary key and returns 0
        /// when none exists, which triggers the insert. Exceptions are reported with the step and
        /// row count, not thrown.
        /// </summary>
        public void UpdSet(SET setting, bool val)
        {
            try
            {
                lock (l)
                {
                    action = "update";
                    rc = db2.Update(new Setting { Type = setting.ToString(), Value = val ? "1" : "0" });
                    if (rc == 0)
                    {
                        action = "insert";
                        rc = db2.Insert(new Setting { Type = setting.ToString(), Value = val ? "1" : "0" });
                    }
                }
            }
            catch (Exception e)
            {
                Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"UpdSet(SET, bool)", "Exception"},
                        {"setting", setting.ToString()},
                        {"val", val.ToString()},
                        {"action", action},
                        {"rc", rc.ToString()},
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                        });
            }
        }

        /// <summary>
        /// Same upsert for an int, returning rows written: 1 on success, 0 on a caught failure. The
        /// range check runs only when both bounds are non-zero, so a range starting or ending at 0
        /// is never checked. If the check throws, the catch reports it and the value is not stored.
        /// </summary>
        public int UpdSet(SET setting, int val, int minInclusive = 0, int maxInclusive = 0)
        {
            try
            {

                if (minInclusive != 0 && maxInclusive != 0)
                {
                    CheckArgument.CheckArgumentRange(nameof(val), val, minInclusive, maxInclusive);
                }

                lock (l)
                {
                    action = "update";
                    rc = db2.Update(new Setting { Type = setting.ToString(), Value = val.ToString() });
                    if (rc == 0)
                    {
                        action = "insert";
                        rc = db2.Insert(new Setting { Type = setting.ToString(), Value = val.ToString() });
                    }
                }
                return rc;
            }
            catch (Exception e)
            {
                Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"UpdSet(SET, int, int, int)", "Exception"},
                        {"setting", setting.ToString()},
                        {"val", val.ToString()},
                        {"action", action},
                        {"rc", rc.ToString()},
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                        });
                return 0;
            }
        }

        /// <summary>
        /// String form of the upsert; val is stored as given.
        /// </summary>
        public void UpdSet(SET setting, string val)
        {
            try
            {
                lock (l)
                {
                    action = "update";
                    rc = db2.Update(new Setting { Type = setting.ToString(), Value = val });
                    if (rc == 0)
                    {
                        action = "insert";
                        rc = db2.Insert(new Setting { Type = setting.ToString(), Value = val });
                    }
                }
            }
            catch (Exception e)
            {
                Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"UpdSet(SET, string)", "Exception"},
                        {"setting", setting.ToString()},
                        {"val", val},
                        {"action", action},
                        {"rc", rc.ToString()},
                        {"Device Model", DeviceInfo.Model }
                        });
            }
        }

        /// <summary>
        /// Runs a scalar query under l; on failure reports it and returns default(T), 0 for int, so
        /// callers cannot tell a failure from a real zero.
        /// </summary>
        private T RunExecuteScalar<T>(string s) where T : new()
        {
            lock (l)
            {
                try
                {
                    return db2.ExecuteScalar<T>(s);
                }
                catch (Exception e)
                {
                    Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"RunExecuteScalar", "Exception"},
                        {"sql", s },
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                        });
                }
                return default;
            }
        }

        /// <summary>
        /// Runs one statement. With inTran it takes l and wraps the statement in its own
        /// transaction, rolling back on failure. Pass false when a transaction is already open on
        /// db2, since sqlite-net's BeginTransaction throws then; that path takes no lock and relies
        /// on the caller's transaction. Either way failures are reported, not thrown, and rc1 is
        /// assigned only on success, so the return after a failure is the field's earlier value.
        /// </summary>
        private int RunExecute(string s, bool inTran = true)
        {
            if (inTran)
            {
                lock (l)
                {
                    db2.BeginTransaction();
                    try
                    {
                        rc1 = db2.Execute(s);
                        db2.Commit();
                    }
                    catch (Exception e)
                    {
                        db2.Rollback();
                        Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"RunExecute", "Exception"},
                        {"sql", s },
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                        });
                    }
                }
            }
            else
            {
                try
                {
                    rc1 = db2.Execute(s);
                }
                catch (Exception e)
                {
                    Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"RunExecute", "Exception"},
                        {"sql", s },
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                        });
                }
            }

            return rc1;
        }

        /// <summary>
        /// Two-statement form: both run in one transaction and the pair (rc1, rc2) is returned,
        /// with the same failure and lock rules as the single form.
        /// </summary>
        private (int, int) RunExecute(string s1, string s2, bool inTran = true)
        {
            if (inTran)
            {
                lock (l)
                {
                    db2.BeginTransaction();
                    try
                    {
                        rc1 = db2.Execute(s1);
                        rc2 = db2.Execute(s2);
                        db2.Commit();
                    }
                    catch (Exception e)
                    {
                        db2.Rollback();
                        Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"RunExecute", "Exception"},
                        {"sql1", s1 },
                        {"sql2", s2 },
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                        });
                    }
                }
            }
            else
            {
                try
                {
                    rc1 = db2.Execute(s1);
                    rc2 = db2.Execute(s2);
                }
                catch (Exception e)
                {
                    Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"RunExecute", "Exception"},
                        {"sql1", s1 },
                        {"sql2", s2 },
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                        });
                }
            }

            return (rc1, rc2);
        }

        /// <summary>
        /// The day key comes from local time, the timestamp from UTC. Substring(2, 2) takes the
        /// last two digits of a four-digit year; month and day are zero-padded, so month 3, day 7
        /// adds 0307 after the year. utcNow is whole seconds since the Unix epoch, truncated toward
        /// zero.
        /// </summary>
        public static void GetDates(out string yymmdd, out int utcNow)
        {
            var now = DateTime.Now;
            yymmdd = now.Year.ToString().Substring(2, 2) + now.Month.ToString("D2") + now.Day.ToString("D2");
            utcNow = (int)Math.Truncate(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: it's becomes
        /// it''s. null stays null, and concatenation then turns it into an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Runs a query on db2 without l; on failure reports it and returns null, which callers
        /// that chain LINQ onto the result turn into an exception.
        /// </summary>
        private List<T> RunQuery<T>(string s) where T : new()
        {
            try
            {
                var listViewItem = db2.Query<T>(s);
                return listViewItem;
            }
            catch (Exception e)
            {
                Helper.RegisterCrash(e, new Dictionary<string, string> {
                        {"RunQuery", "Exception"},
                        {"sql", s },
                        {"Device Model", DeviceInfo.Model },
                        {"Exception", e.ToString()}
                    });
                return null;
            }
        }
    }
}
