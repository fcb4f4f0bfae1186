/*
 * Builds three option lists from the DM, LM and THC enums, marks each from the current Settings
 * values through Utils.SetState, and exposes one tap command per list. Each command gives
 * Utils.SetState the tapped name and the matching SET value, refreshes that list's long message
 * from Settings, and then reloads the app's resource colors and icons. The THC command and
 * OnAppearing also recompute four visibility flags from Settings.Thc and AppInfo.RequestedTheme.
 * The flags are not set in the constructor, so they read false until OnAppearing or the THC
 * command first runs.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Japanese.Enums;
using Japanese.Helpers;

namespace Japanese.ViewModel
{
    public class THCPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Filled once in the constructor; the same array instances are later handed to
        /// Utils.SetState together with a tapped name.
        /// </summary>
        private ParamViewModel[] _dm;
        private ParamViewModel[] _lm;
        private ParamViewModel[] _thc;

        private string _dmMessage;
        private string _lmMessage;
        private string _thcMessage;

        /// <summary>
        /// Backing fields for the four *Visible properties; each holds a visibility value despite
        /// its field name.
        /// </summary>
        private bool _darkModeDisabled;
        private bool _darkThemeDisabled;
        private bool _lightModeDisabled;
        private bool _lightThemeDisabled;

        public THCPageViewModel()
        {
            // Each enum member becomes one entry: Id is the member's integer value, so a member
            // declared as 2 gets Id 2, and Name is its Text() string.
            DM = Enum.GetValues(typeof(Enums.DM))
                .Cast<Enums.DM>()
                .Select(x => new ParamViewModel { Id = (int) x, Name = x.Text() })
                .ToArray();
            LM = Enum.GetValues(typeof(Enums.LM))
                .Cast<Enums.LM>()
                .Select(x => new ParamViewModel { Id = (int) x, Name = x.Text() })
                .ToArray();
            THC = Enum.GetValues(typeof(Enums.THC))
                .Cast<Enums.THC>()
                .Select(x => new ParamViewModel { Id = (int) x, Name = x.Text() })
                .ToArray();

            // Runs only after all three arrays exist, passing the names currently held in Settings
            // with SET.None.
            Utils.SetState(Settings.DM.Text(), DM, SET.None);
            Utils.SetState(Settings.LM.Text(), LM, SET.None);
            Utils.SetState(Settings.Thc.Text(), THC, SET.None);

            THCBtnCmd = new Command<string>(name =>
            {
                // SetState runs before anything reads Settings.Thc, so the message and the flags
                // below see whatever SetState left in Settings.
                Utils.SetState(name, THC, SET.Thc);
                ThcMessage = Settings.Thc.LongText();

                var theme = AppInfo.RequestedTheme;
                // && binds tighter than ||, so this is (Automatic and the theme is Light or
                // Unspecified) or LightMode; Automatic under a Dark theme gives false, and
                // DarkMode always gives false.
                var isLightMode = Settings.Thc == Enums.THC.Automatic &&
                                  (theme == AppTheme.Unspecified || theme == AppTheme.Light) ||
                                  Settings.Thc == Enums.THC.LightMode;

                DarkModeVisible = !isLightMode;

                // Under Automatic both theme flags are true; LightMode shows only the light theme
                // and DarkMode only the dark theme.
                DarkThemeVisible = Settings.Thc == Enums.THC.Automatic ||
                                       Settings.Thc == Enums.THC.DarkMode;

                LightModeVisible = isLightMode;

                LightThemeVisible = Settings.Thc == Enums.THC.Automatic ||
                                        Settings.Thc == Enums.THC.LightMode;

                // Colors and then icons are reloaded only after the settings change, in the same
                // order in all three commands.
                App.SetResourceColors();
                App.SetResourceIcons();
            });

            OnLightModeTappedCmd = new Command<string>(name =>
            {
                Utils.SetState(name, LM, SET.LM);
                LMMessage = Settings.LM.LongText();

                App.SetResourceColors();
                App.SetResourceIcons();
            });

            OnDarkModeTappedCmd = new Command<string>(name =>
            {
                Utils.SetState(name, DM, SET.DM);
                DMMessage = Settings.DM.LongText();

                App.SetResourceColors();
                App.SetResourceIcons();
            });

            // Messages are filled last, from the values Settings holds once the SET.None calls
            // above have run.
            DMMessage = Settings.DM.LongText();
            LMMessage = Settings.LM.LongText();
            ThcMessage = Settings.Thc.LongText();
        }

        /// <summary>
        /// Repeats the THC command's flag logic without SetState or a resource reload, so both
        /// copies must be changed together; it re-reads the current AppInfo.RequestedTheme on every
        /// call.
        /// </summary>
        public void OnAppearing()
        {
            var theme = AppInfo.RequestedTheme;
            var isLightMode = Settings.Thc == Enums.THC.Automatic &&
                              (theme == AppTheme.Unspecified || theme == AppTheme.Light) ||
                              Settings.Thc == Enums.THC.LightMode;

            DarkModeVisible = !isLightMode;

            DarkThemeVisible = Settings.Thc == Enums.THC.Automatic ||
                                   Settings.Thc == Enums.THC.DarkMode;
            LightModeVisible = isLightMode;

            LightThemeVisible = Settings.Thc == Enums.THC.Automatic ||
                                    Settings.Thc == Enums.THC.LightMode;
        }

        #region Properties

        /// <summary>
        /// Each list setter goes through SetProperty, so replacing an array notifies bindings.
        /// </summary>
        public ParamViewModel[] DM
        {
            get => _dm;
            set => SetProperty(ref _dm, value, nameof(DM));
        }

        public ParamViewModel[] LM
        {
            get => _lm;
            set => SetProperty(ref _lm, value, nameof(LM));
        }

        public ParamViewModel[] THC
        {
            get => _thc;
            set => SetProperty(ref _thc, value, nameof(THC));
        }

        #endregion  

        #region Commands

        /// <summary>
        /// Get-only and assigned once in the constructor; each command's string parameter is the
        /// tapped entry's name.
        /// </summary>
        public ICommand THCBtnCmd { get; }
        public ICommand OnLightModeTappedCmd { get; }
        public ICommand OnDarkModeTappedCmd { get; }

        #endregion

        #region Messages

        public string DMMessage
        {
            get => _dmMessage;
            set => SetProperty(ref _dmMessage, value, nameof(DMMessage));
        }

        public string LMMessage
        {
            get => _lmMessage;
            set => SetProperty(ref _lmMessage, value, nameof(LMMessage));
        }

        public string ThcMessage
        {
            get => _thcMessage;
            set => SetProperty(ref _thcMessage, value, nameof(ThcMessage));
        }

        public bool DarkModeVisible
        {
            get => _darkModeDisabled;
            set => SetProperty(ref _darkModeDisabled, value, nameof(DarkModeVisible));
        }

        public bool DarkThemeVisible
        {
            get => _darkThemeDisabled;
            set => SetProperty(ref _darkThemeDisabled, value, nameof(DarkThemeVisible));
        }

        public bool LightModeVisible
        {
            get => _lightModeDisabled;
            set => SetProperty(ref _lightModeDisabled, value, nameof(LightModeVisible));
        }

        public bool LightThemeVisible
        {
            get => _lightThemeDisabled;
            set => SetProperty(ref _lightThemeDisabled, value, nameof(LightThemeVisible));
        }

        #endregion
    }
}
