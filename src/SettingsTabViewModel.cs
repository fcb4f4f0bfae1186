/*
 * Backs a settings screen. It turns stored values from the static Settings class into caption
 * strings for bound controls, and it handles four button commands. OnAppearing rebuilds every
 * caption from Settings, so it must run before the page shows current values. Each command handler
 * changes one setting and rewrites only the captions tied to it. The stepper handlers keep their
 * setting inside a fixed range and blank the minus or plus caption at each end, while the two
 * Yes/No handlers write a boolean back to Settings.
 */
using Japanese.Enums;
using Japanese.Helpers;
using Japanese.Interfaces;
using System.Windows.Input;
using Xamarin.Forms;

namespace Japanese
{
    public class SettingsTabViewModel : BaseViewModel
    {
        /// <summary>
        /// Each backing field below belongs to one string property whose setter calls SetProperty
        /// on that field.
        /// </summary>
        private string _maxTMessage;
        private string _timeMessage;
        private string _atiLabel;
        private string _audLabel;
        private string _butLabel;
        private string _cOptLabel;

        private string _cfsLabel;
        private string _cfsMessage;
        private string _csLabel;
        private string _dcpLabel;
        private string _fsLabel;
        private string _fsMLabel;
        private string _fsPLabel;

        private string _incCBtnState;
        private string _incCBtnText;
        private string _maxALabel;

        private string _maxAMText;
        private string _maxAPText;
        private string _maxTLabel;
        private string _maxTMText;
        private string _maxTPText;
        private string _ptiLabel;
        private string _staBtnState;

        private string _staBtnText;
        private string _thcLabel;
        private string _thrLabel;

        /// <summary>
        /// Only the four commands are wired here; every caption stays null until OnAppearing or a
        /// handler sets it.
        /// </summary>
        public SettingsTabViewModel(SettingsTabPage settingsTabPage)
        {
            FsBtnCmd = new Command<string>(FsBtn);
            IncCBtnCmd = new Command<string>(IncCBtn);
            MaxTBtnCmd = new Command<string>(MaxTBtn);
            StaBtnCmd = new Command<string>(StaBtn);
        }

        /// <summary>
        /// Builds the timing sentence from the InlineText forms of Settings.Pti and then
        /// Settings.Ati; OnAppearing stores the result in TimeMessage.
        /// </summary>
        public string GetTimeMessages()
        {
            var ati = Settings.Ati.InlineText();
            var pti = Settings.Pti.InlineText();
            return $"The phrase will appear for a total of {pti}. After that time the meaning will appear for {ati}. ";
        }

        /// <summary>
        /// Steps MaxT by one within 1 to 5. A parameter other than "-" or "+", or a press at a
        /// limit, leaves the value unchanged but still rewrites the captions. Example: MaxT 4 with
        /// "+" gives 5, MaxTPText becomes a single space and MaxTLabel becomes "5".
        /// </summary>
        private void MaxTBtn(string btnText)
        {
            if (btnText == "-" && Settings.MaxT > 1)
                Settings.MaxT--;

            if (btnText == "+" && Settings.MaxT < 5)
                Settings.MaxT++;

            // A single space instead of the sign marks the end of the range; OnAppearing uses the
            // same tests, so the limits must change in both places together.
            MaxTMText = Settings.MaxT == 1 ? " " : "-";
            MaxTPText = Settings.MaxT == 5 ? " " : "+";
            MaxTLabel = Settings.MaxT.ToString();

            // The plural suffix comes from Utils.S here, while OnAppearing builds the same
            // sentence with a literal choice between "word" and "words".
            MaxTMessage =
                $"When English text appears on the card it will be limited to show just {Settings.MaxT}" +
                $" word{Utils.S(Settings.MaxT)}.";
        }

        /// <summary>
        /// Steps Fs by 10 within 80 to 150. Example: Fs 140 with "+" gives 150, FsPText becomes a
        /// single space and FsLabel becomes the text for 1.5; a further "+" changes nothing.
        /// </summary>
        private void FsBtn(string btnText)
        {
            if (btnText == "-" && Settings.Fs > 80)
                Settings.Fs -= 10;

            if (btnText == "+" && Settings.Fs < 150)
                Settings.Fs += 10;

            FsMText = Settings.Fs == 80 ? " " : "-";
            FsPText = Settings.Fs == 150 ? " " : "+";
            // Fs is divided by 100.0 and cast to float before formatting, so 80 shows as 0.8 and
            // 150 as 1.5, in the current culture's number format.
            FsLabel = ((float)(Settings.Fs / 100.0)).ToString();
            // Called after every press, including a press at a limit where Fs did not change.
            App.SetResourceDimensions();
        }

        /// <summary>
        /// The command parameter decides the new state: "No" maps to ONOFF value 1 and any other
        /// string maps to 2. One ToBool result sets the caption, the "E"/"D" state code and
        /// Settings.IncC, so all three agree.
        /// </summary>
        private void IncCBtn(string btn)
        {
            var x = (ONOFF)(btn == "No" ? 1 : 2);
            IncCBtnText = x.ToBool() ? "Yes" : "No";
            IncCBtnState = x.ToBool() ? "E" : "D";

            Settings.IncC = x.ToBool();
        }

        /// <summary>
        /// Uses the same mapping as IncCBtn and stores the result in Settings.Sta.
        /// </summary>
        private void StaBtn(string btn)
        {
            var x = (ONOFF)(btn == "No" ? 1 : 2);
            StaBtnText = x.ToBool() ? "Yes" : "No";
            StaBtnState = x.ToBool() ? "E" : "D";

            Settings.Sta = x.ToBool();


            // Passes the same boolean to the platform IStatusBarVisibility implementation, which
            // is resolved through DependencyService.
            DependencyService.Get<IStatusBarVisibility>().SetStatusBarVisible(x.ToBool());
        }

        /// <summary>
        /// Rebuilds every caption from Settings. The stepper and Yes/No captions here follow the
        /// same rules as their handlers, so a change to one rule must be mirrored in the other.
        /// </summary>
        public void OnAppearing()
        {
            AtiLabel = Settings.Ati.Text();
            // There are four cases from the two flags: both set gives "Phrase and Meaning", only
            // Audp gives "Phrase", only Audm gives "Meaning", and neither gives "Off".
            AudLabel = (Settings.Audp && Settings.Audm) ? "Phrase and Meaning" :
                       (Settings.Audp && !Settings.Audm)  ? "Phrase" :
                       (!Settings.Audp && Settings.Audm)  ? "Meaning" : "Off";
            ButLabel = Settings.Btns.Number();
            // Visible when any one of the four flags is set; Hidden only when all four are false.
            COptLabel = Settings.Cid || Settings.Dif || Settings.Cif || Settings.Tif ? "Visible" : "Hidden";
            CfsLabel = Settings.Cfs.ShortText();
            CfsMessage = Settings.Cfs.TextLongDescription();
            CsLabel = Settings.Co.Text();
            DcpLabel = Settings.Prm.Text() + ", " + Settings.Prt.Text();
            FsLabel = ((float)(Settings.Fs / 100.0)).ToString();
            FsMText = Settings.Fs == 80 ? " " : "-";
            FsPText = Settings.Fs == 150 ? " " : "+";
            MaxTLabel = Settings.MaxT.ToString();
            MaxTMText = Settings.MaxT == 1 ? " " : "-";
            MaxTPText = Settings.MaxT == 5 ? " " : "+";
            PtiLabel = Settings.Pti.Text();
            StaBtnState = Settings.Sta ? "E" : "D";
            StaBtnText = Settings.Sta ? "Yes" : "No";
            IncCBtnState = Settings.IncC ? "E" : "D";
            IncCBtnText = Settings.IncC ? "Yes" : "No";

            ThcLabel = Settings.Thc.Text();
            // Singular only for exactly 1: Pts 1 gives "1 pt", while 0 gives "0 pts" and 2 gives
            // "2 pts".
            ThrLabel = Settings.Pts + (Settings.Pts == 1 ? " pt" : " pts");

            TimeMessage = GetTimeMessages();


            // Same sentence as MaxTBtn, with "word" when MaxT is 1 and "words" for any other
            // value.
            MaxTMessage = Settings.MaxT == 1 ?
                        "When English text appears on the card it will be limited to show just " +
                        Settings.MaxT + " word." : "When English text appears on the card it will be limited to show just " +
                        Settings.MaxT + " words.";
        }


        #region Command Button Properties

        public ICommand FsBtnCmd { get; set; }
        public ICommand IncCBtnCmd { get; set; }
        public ICommand MaxTBtnCmd { get; set; }
        public ICommand StaBtnCmd { get; set; }

        #endregion

        #region Button Binding Properties

        public string MaxTMessage
        {
            get => _maxTMessage;
            set => SetProperty(ref _maxTMessage, value);
        }

        public string TimeMessage
        {
            get => _timeMessage;
            set => SetProperty(ref _timeMessage, value);
        }

        public string AtiLabel
        {
            get => _atiLabel;
            set => SetProperty(ref _atiLabel, value);
        }

        public string AudLabel
        {
            get => _audLabel;
            set => SetProperty(ref _audLabel, value);
        }

        public string ButLabel
        {
            get => _butLabel;
            set => SetProperty(ref _butLabel, value);
        }

        public string COptLabel
        {
            get => _cOptLabel;
            set => SetProperty(ref _cOptLabel, value);
        }

        public string CfsLabel
        {
            get => _cfsLabel;
            set => SetProperty(ref _cfsLabel, value);
        }


        public string CfsMessage
        {
            get => _cfsMessage;
            set => SetProperty(ref _cfsMessage, value);
        }

        public string CsLabel
        {
            get => _csLabel;
            set => SetProperty(ref _csLabel, value);
        }

        public string DcpLabel
        {
            get => _dcpLabel;
            set => SetProperty(ref _dcpLabel, value);
        }

        public string FsLabel
        {
            get => _fsLabel;
            set => SetProperty(ref _fsLabel, value);
        }

        /// <summary>
        /// FsMText and FsPText store their values in _fsMLabel and _fsPLabel.
        /// </summary>
        public string FsMText
        {
            get => _fsMLabel;
            set => SetProperty(ref _fsMLabel, value);
        }

        public string FsPText
        {
            get => _fsPLabel;
            set => SetProperty(ref _fsPLabel, value);
        }

        public string IncCBtnState
        {
            get => _incCBtnState;
            set => SetProperty(ref _incCBtnState, value);
        }

        public string IncCBtnText
        {
            get => _incCBtnText;
            set => SetProperty(ref _incCBtnText, value);
        }

        public string MaxALabel
        {
            get => _maxALabel;
            set => SetProperty(ref _maxALabel, value);
        }

        public string MaxAMText
        {
            get => _maxAMText;
            set => SetProperty(ref _maxAMText, value);
        }

        public string MaxAPText
        {
            get => _maxAPText;
            set => SetProperty(ref _maxAPText, value);
        }

        public string MaxTLabel
        {
            get => _maxTLabel;
            set => SetProperty(ref _maxTLabel, value);
        }

        public string MaxTMText
        {
            get => _maxTMText;
            set => SetProperty(ref _maxTMText, value);
        }

        public string MaxTPText
        {
            get => _maxTPText;
            set => SetProperty(ref _maxTPText, value);
        }

        public string PtiLabel
        {
            get => _ptiLabel;
            set => SetProperty(ref _ptiLabel, value);
        }

        public string StaBtnState
        {
            get => _staBtnState;
            set => SetProperty(ref _staBtnState, value);
        }

        public string StaBtnText
        {
            get => _staBtnText;
            set => SetProperty(ref _staBtnText, value);
        }

        public string ThcLabel
        {
            get => _thcLabel;
            set => SetProperty(ref _thcLabel, value);
        }

        public string ThrLabel
        {
            get => _thrLabel;
            set => SetProperty(ref _thrLabel, value);
        }

        #endregion
    }
}
