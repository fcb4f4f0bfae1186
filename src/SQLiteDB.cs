using System.IO;
using SQLite;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(Japanese.SQLiteDB1))]
[assembly: Dependency(typeof(Japanese.SQLiteDB2))]

namespace Japanese
{
    /// <summary>
    /// Opens the source database shipped inside the app. It is copied out to the data folder on
    /// every start, so a new app version always reads its own copy.
    /// </summary>
    public class SQLiteDB1 : ISQLiteDB1
    {
        public SQLiteConnection GetConnection()
        {
            var path = Path.Combine(FileSystem.AppDataDirectory, "source.db3");
            using (var resource = typeof(SQLiteDB1).Assembly.GetManifestResourceStream("Japanese.Data.japanese.db3"))
            using (var file = File.Create(path))
            {
                resource.CopyTo(file);
            }
            return new SQLiteConnection(path);
        }
    }

    /// <summary>
    /// Opens (or creates) the app's own database in the data folder.
    /// </summary>
    public class SQLiteDB2 : ISQLiteDB2
    {
        public SQLiteConnection GetConnection()
        {
            return new SQLiteConnection(Path.Combine(FileSystem.AppDataDirectory, "japanese.db3"));
        }
    }
}
