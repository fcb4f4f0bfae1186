namespace Japanese.Interfaces
{
    /// <summary>
    /// Device service: tells whether the phone's ringer is silenced, so audio may not be heard.
    /// </summary>
    public interface ISoundMethods
    {
        bool IsDeviceSilent();
    }

    /// <summary>
    /// Device service: shows or hides the phone's status bar (Settings.Sta).
    /// </summary>
    public interface IStatusBarVisibility
    {
        void SetStatusBarVisible(bool visible);
    }
}

namespace Japanese
{
    using SQLite;

    /// <summary>
    /// The bundled source database (categories and phrases), only read.
    /// </summary>
    public interface ISQLiteDB1
    {
        SQLiteConnection GetConnection();
    }

    /// <summary>
    /// The app's own database (settings, selections, points, history).
    /// </summary>
    public interface ISQLiteDB2
    {
        SQLiteConnection GetConnection();
    }
}
