/*
 * Holds the values the details page binds to. Each setter passes the new value and a reference to
 * its backing field to the inherited SetProperty, and the page fills these values in each time it
 * appears.
 */
namespace Japanese.Views.HelpTab.Pages.Details.ViewModel
{
    // ===========================================================================
    public class DetailsViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing fields, changed only through the property setters below.
        /// </summary>
        bool _buildVisible;
        string _currentBuild;
        string _currentVersion;
        string _dbDateNow;
        string _dbSecsNow;

        // ===========================================================================
        public async void OnAppearing()
        {
        }

        // ===========================================================================
        public bool BuildVisible { get { return _buildVisible; } set { SetProperty(ref _buildVisible, value); } }
        /// <summary>
        /// Set by the page from VersionTracking, so build and version stay strings rather than
        /// parsed numbers.
        /// </summary>
        public string CurrentBuild { get { return _currentBuild; } set { SetProperty(ref _currentBuild, value); } }
        public string CurrentVersion { get { return _currentVersion; } set { SetProperty(ref _currentVersion, value); } }
        /// <summary>
        /// Both are copied from Settings by the page on each appearance.
        /// </summary>
        public string DbDateNow { get { return _dbDateNow; } set { SetProperty(ref _dbDateNow, value); } }
        public string DbSecsNow { get { return _dbSecsNow; } set { SetProperty(ref _dbSecsNow, value); } }
    }
}
