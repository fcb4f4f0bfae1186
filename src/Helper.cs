using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using MvvmHelpers.Interfaces;
using Xamarin.Forms;

namespace Japanese
{
    public static class Helper
    {
        public static void RegisterCrash(Exception e, Dictionary<string, string> properties)
        {
            Crashes.TrackError(e, properties);
        }

        /// <summary>
        /// Callers pass routes as registered in AppShell ("HomeTab/QHPage"); Shell only takes them
        /// as absolute routes, so those get the leading "//".
        /// </summary>
        public static async Task OpenPageAsync(string route)
        {
            await Shell.Current.GoToAsync(route.StartsWith("/") ? route : "//" + route);
        }

        /// <summary>
        /// Reads the bundled images once in the background, so the first pages open faster.
        /// </summary>
        public static void PreloadImages()
        {
            var assembly = typeof(Helper).Assembly;
            Task.Run(() =>
            {
                foreach (var name in assembly.GetManifestResourceNames().Where(x => x.EndsWith(".svg")))
                {
                    using (var stream = assembly.GetManifestResourceStream(name))
                    {
                        stream.CopyTo(Stream.Null);
                    }
                }
            });
        }

        /// <summary>
        /// Counts the phrases and times a fixed calculation (CPUSpeed) and ten writes, a read and
        /// a delete of PerfRow (DBSpeed), both in milliseconds.
        /// </summary>
        public static Task PopulateMetrics()
        {
            App.phraseCounts = App.DB.GetPhraseCounts();

            var sw = Stopwatch.StartNew();
            double sum = 0;
            for (var i = 1; i <= 1000000; i++)
            {
                sum += Math.Sqrt(i);
            }
            App.CPUSpeed = (int)sw.ElapsedMilliseconds;

            sw.Restart();
            for (var i = 0; i < 10; i++)
            {
                App.DB.AddPerf();
            }
            App.DB.GetPerf();
            App.DB.DeletePerf();
            App.DBSpeed = (int)sw.ElapsedMilliseconds;

            return Task.CompletedTask;
        }

        public static async Task LogStart()
        {
            await App.CDB.InsertLogItem(new StartLog
            {
                Launches = Settings.Trk1,
                DbDate = Settings.DbDateNow,
                Phrases = App.phraseCounts?.All ?? 0,
                Selected = App.selectedPhrases?.Count ?? 0,
                CPUSpeed = App.CPUSpeed,
                DBSpeed = App.DBSpeed
            });
        }

        public static async Task LogViews(int learn, int practice, int quiz)
        {
            await App.CDB.InsertLogItem(new ViewsLog { Learn = learn, Practice = practice, Quiz = quiz });
        }

        /// <summary>
        /// True when the feedback was sent, false when it was queued (offline) or failed.
        /// </summary>
        public static Task<bool> LogFeedback(string name, string email, string msg, int fbType)
        {
            return App.CDB.InsertLogItem(new FeedbackLog { Name = name, Email = email, Message = msg, FbType = fbType });
        }

        /// <summary>
        /// One table row per quiz: date, quiz number, deck, cards ticked, cards viewed and the
        /// share ticked; each row's button deletes that quiz through deleteCmd.
        /// </summary>
        public static List<QuizHistoryResult> UpdateQuizData(List<QuizHistory> quizData, IAsyncCommand<string> deleteCmd)
        {
            return quizData.Select(x => new QuizHistoryResult
            {
                Date = DateTimeOffset.FromUnixTimeSeconds(x.UtcNow).LocalDateTime.ToString("dd MMM"),
                QuizId = x.QuizId.ToString(),
                Deck = x.Deck,
                Score = x.Score.ToString(),
                Viewed = x.Viewed.ToString(),
                Percentage = x.Viewed == 0 ? "0%" : $"{x.Score * 100 / x.Viewed}%",
                BtnCmd = deleteCmd,
                TapCommandParam = x.QuizId.ToString()
            }).ToList();
        }
    }
}
