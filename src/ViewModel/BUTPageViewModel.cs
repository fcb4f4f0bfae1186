/*
 * Backs the answer-button settings page: a BTN choice decides how many of the buttons A to E are
 * shown, from one to five, and each button has a points value kept between 1 and 5. Each points
 * stepper command clamps its own Settings value and refreshes its minus, plus and label text. The
 * count command passes the tapped option and the Btns option list to Utils.SetState, then
 * recomputes titles, visibility and both messages from Settings.Btns. The constructor builds Btns
 * from the BTN enum and fills the labels, symbols, values, titles and messages from Settings.
 */
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

using Japanese.Enums;
using Japanese.Helpers;

namespace Japanese.ViewModel
{
    public class BUTPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The A to E stepper commands compare their parameter with "-" and "+". BtnsBtnCmd
        /// receives the text of the tapped count option.
        /// </summary>
        public ICommand ABtnCmd { get; set; }
        public ICommand BBtnCmd { get; set; }
        public ICommand CBtnCmd { get; set; }
        public ICommand DBtnCmd { get; set; }
        public ICommand EBtnCmd { get; set; }
        public ICommand BtnsBtnCmd { get; set; }
        public ICommand PtsBtnCmd { get; set; }
        
        /// <summary>
        /// Holds one ParamViewModel per BTN value, built in the constructor. It is the option list
        /// that Utils.SetState receives.
        /// </summary>
        private ParamViewModel[] _btns;
        public ParamViewModel[] Btns
        {
            get => _btns;
            set => SetProperty(ref _btns, value);
        }
        /// <summary>
        /// Visibility flags for the five buttons, all set together by SetButtonLabelTitle from the
        /// button count.
        /// </summary>
        private bool _aBtnVisible;
        public bool ABtnVisible
        {
            get => _aBtnVisible;
            set => SetProperty(ref _aBtnVisible, value);
        }
        private bool _bBtnVisible;
        public bool BBtnVisible
        {
            get => _bBtnVisible;
            set => SetProperty(ref _bBtnVisible, value);
        }
        private bool _cBtnVisible;
        public bool CBtnVisible
        {
            get => _cBtnVisible;
            set => SetProperty(ref _cBtnVisible, value);
        }
        private bool _dBtnVisible;
        public bool DBtnVisible
        {
            get => _dBtnVisible;
            set => SetProperty(ref _dBtnVisible, value);
        }
        private bool _eBtnVisible;
        public bool EBtnVisible
        {
            get => _eBtnVisible;
            set => SetProperty(ref _eBtnVisible, value);
        }
        /// <summary>
        /// Integer copies of each button's stored points, assigned in the constructor.
        /// </summary>
        private int _aBtnValue;
        public int ABtnValue
        {
            get => _aBtnValue;
            set => SetProperty(ref _aBtnValue, value);
        }
        private int _bBtnValue;
        public int BBtnValue
        {
            get => _bBtnValue;
            set => SetProperty(ref _bBtnValue, value);
        }
        private int _cBtnValue;
        public int CBtnValue
        {
            get => _cBtnValue;
            set => SetProperty(ref _cBtnValue, value);
        }
        private int _dBtnValue;
        public int DBtnValue
        {
            get => _dBtnValue;
            set => SetProperty(ref _dBtnValue, value);
        }
        private int _eBtnValue;
        public int EBtnValue
        {
            get => _eBtnValue;
            set => SetProperty(ref _eBtnValue, value);
        }
        private string _ptsLabel;

        /// <summary>
        /// The getter appends a unit to the stored number: "1" becomes "1 pt" and "3" becomes "3
        /// pts". A field still null reads as " pts", because concatenating null adds nothing.
        /// </summary>
        public string PtsLabel
        {
            get => _ptsLabel + (_ptsLabel == "1" ? " pt" : " pts");
            set => SetProperty(ref _ptsLabel, value);
        }
        private string _aBtnLabel;
        /// <summary>
        /// Follows the same unit rule as PtsLabel. The stepper stores only the digits, for example
        /// "2", and reading the property back gives "2 pts".
        /// </summary>
        public string ABtnLabel
        {
            get => _aBtnLabel + (_aBtnLabel == "1" ? " pt" : " pts");
            set => SetProperty(ref _aBtnLabel, value);
        }
        private string _bBtnLabel;
        public string BBtnLabel
        {
            get => _bBtnLabel + (_bBtnLabel == "1" ? " pt" : " pts");
            set => SetProperty(ref _bBtnLabel, value);
        }
        private string _cBtnLabel;
        public string CBtnLabel
        {
            get => _cBtnLabel + (_cBtnLabel == "1" ? " pt" : " pts");
            set => SetProperty(ref _cBtnLabel, value);
        }
        private string _dBtnLabel;
        public string DBtnLabel
        {
            get => _dBtnLabel + (_dBtnLabel == "1" ? " pt" : " pts");
            set => SetProperty(ref _dBtnLabel, value);
        }
        private string _eBtnLabel;
        public string EBtnLabel
        {
            get => _eBtnLabel + (_eBtnLabel == "1" ? " pt" : " pts");
            set => SetProperty(ref _eBtnLabel, value);
        }
        private string _buttonsValue;
        public string ButtonsValue
        {
            get => _buttonsValue;
            set => SetProperty(ref _buttonsValue, value);
        }
        /// <summary>
        /// Stepper symbols for each button's points. Each is "-" or "+", or a single space once the
        /// points reach 1 or 5 respectively.
        /// </summary>
        private string _aBtnMText;
        public string ABtnMText
        {
            get => _aBtnMText;
            set => SetProperty(ref _aBtnMText, value);
        }
        private string _aBtnPText;
        public string ABtnPText
        {
            get => _aBtnPText;
            set => SetProperty(ref _aBtnPText, value);
        }
        private string _bBtnMText;
        public string BBtnMText
        {
            get => _bBtnMText;
            set => SetProperty(ref _bBtnMText, value);
        }
        private string _bBtnPText;
        public string BBtnPText
        {
            get => _bBtnPText;
            set => SetProperty(ref _bBtnPText, value);
        }
        private string _cBtnMText;
        public string CBtnMText
        {
            get => _cBtnMText;
            set => SetProperty(ref _cBtnMText, value);
        }
        private string _cBtnPText;
        public string CBtnPText
        {
            get => _cBtnPText;
            set => SetProperty(ref _cBtnPText, value);
        }
        private string _dBtnMText;
        public string DBtnMText
        {
            get => _dBtnMText;
            set => SetProperty(ref _dBtnMText, value);
        }
        private string _dBtnPText;
        public string DBtnPText
        {
            get => _dBtnPText;
            set => SetProperty(ref _dBtnPText, value);
        }
        private string _eBtnMText;
        public string EBtnMText
        {
            get => _eBtnMText;
            set => SetProperty(ref _eBtnMText, value);
        }
        private string _eBtnPText;
        public string EBtnPText
        {
            get => _eBtnPText;
            set => SetProperty(ref _eBtnPText, value);
        }
        private string _ptsMText;
        public string PtsMText
        {
            get => _ptsMText;
            set => SetProperty(ref _ptsMText, value);
        }
        private string _ptsPText;
        public string PtsPText
        {
            get => _ptsPText;
            set => SetProperty(ref _ptsPText, value);
        }
        /// <summary>
        /// BtsMessage and DisMessage are refilled from GetBtsMessage and GetDisMessage in the
        /// constructor and whenever the count command runs.
        /// </summary>
        private string _btsMessage;
        public string BtsMessage
        {
            get => _btsMessage;
            set => SetProperty(ref _btsMessage, value);
        }
        private string _disMessage;
        public string DisMessage
        {
            get => _disMessage;
            set => SetProperty(ref _disMessage, value);
        }
        private string _ptsMessage;
        public string PtsMessage
        {
            get => _ptsMessage;
            set => SetProperty(ref _ptsMessage, value);
        }
        /// <summary>
        /// Position titles set by SetButtonLabelTitle. Buttons beyond the current count keep an
        /// empty title.
        /// </summary>
        private string _aBtnTitleLabel;
        public string ABtnTitleLabel
        {
            get => _aBtnTitleLabel;
            set => SetProperty(ref _aBtnTitleLabel, value);
        }
        private string _bBtnTitleLabel;
        public string BBtnTitleLabel
        {
            get => _bBtnTitleLabel;
            set => SetProperty(ref _bBtnTitleLabel, value);
        }
        private string _cBtnTitleLabel;
        public string CBtnTitleLabel
        {
            get => _cBtnTitleLabel;
            set => SetProperty(ref _cBtnTitleLabel, value);
        }
        private string _dBtnTitleLabel;
        public string DBtnTitleLabel
        {
            get => _dBtnTitleLabel;
            set => SetProperty(ref _dBtnTitleLabel, value);
        }
        private string _eBtnTitleLabel;
        public string EBtnTitleLabel
        {
            get => _eBtnTitleLabel;
            set => SetProperty(ref _eBtnTitleLabel, value);
        }
        
        public BUTPageViewModel()
        {
            ABtnCmd = new Xamarin.Forms.Command<string>((btnText) =>
            {
                // Clamped to 1 to 5: "-" at 1 and "+" at 5 change nothing, yet the symbols and
                // label are still refreshed. Example: ABtn at 2 with "-" gives 1, so ABtnMText
                // becomes a space and ABtnLabel reads "1 pt".
                if (btnText == "-" && Settings.ABtn > 1) Settings.ABtn--;
                if (btnText == "+" && Settings.ABtn < 5) Settings.ABtn++;
                ABtnMText = Settings.ABtn == 1 ? " " : "-";
                ABtnPText = Settings.ABtn == 5 ? " " : "+";
                ABtnLabel = $"{Settings.ABtn}";
            });
            // The B to E commands repeat the A pattern, each against its own Settings value.
            BBtnCmd = new Xamarin.Forms.Command<string>((btnText) =>
            {
                if (btnText == "-" && Settings.BBtn > 1) Settings.BBtn--;
                if (btnText == "+" && Settings.BBtn < 5) Settings.BBtn++;
                BBtnMText = Settings.BBtn == 1 ? " " : "-";
                BBtnPText = Settings.BBtn == 5 ? " " : "+";
                BBtnLabel = $"{Settings.BBtn}";
            });
            CBtnCmd = new Xamarin.Forms.Command<string>((btnText) =>
            {
                if (btnText == "-" && Settings.CBtn > 1) Settings.CBtn--;
                if (btnText == "+" && Settings.CBtn < 5) Settings.CBtn++;
                CBtnMText = Settings.CBtn == 1 ? " " : "-";
                CBtnPText = Settings.CBtn == 5 ? " " : "+";
                CBtnLabel = $"{Settings.CBtn}";
            });
            DBtnCmd = new Xamarin.Forms.Command<string>((btnText) =>
            {
                if (btnText == "-" && Settings.DBtn > 1) Settings.DBtn--;
                if (btnText == "+" && Settings.DBtn < 5) Settings.DBtn++;
                DBtnMText = Settings.DBtn == 1 ? " " : "-";
                DBtnPText = Settings.DBtn == 5 ? " " : "+";
                DBtnLabel = $"{Settings.DBtn}";
            });
            EBtnCmd = new Xamarin.Forms.Command<string>((btnText) =>
            {
                if (btnText == "-" && Settings.EBtn > 1) Settings.EBtn--;
                if (btnText == "+" && Settings.EBtn < 5) Settings.EBtn++;
                EBtnMText = Settings.EBtn == 1 ? " " : "-";
                EBtnPText = Settings.EBtn == 5 ? " " : "+";
                EBtnLabel = $"{Settings.EBtn}";
            });
            BtnsBtnCmd = new Xamarin.Forms.Command<string>((btnText) =>
            {
                // SetState receives the tapped option text, the option list and SET.Btns. The
                // title, visibility and message updates below read Settings.Btns only after
                // SetState returns, so they must stay after this call.
                Utils.SetState(btnText, Btns, SET.Btns);
                SetButtonLabelTitle();
                BtsMessage = GetBtsMessage();
                DisMessage = GetDisMessage();
            });
            
            // Each BTN member becomes an option whose Id is its integer value and whose Name is
            // its Text() form.
            Btns = System.Enum.GetValues(typeof(BTN)).Cast<BTN>().Select(x => new ParamViewModel { Id = (int)x, Name = $"{x.Text()}" })
                .ToArray();
            // Marks the stored choice in the option list, passing SET.None where the tap handler
            // passes SET.Btns.
            Utils.SetState($"{Settings.Btns.Text()}", Btns, SET.None);

            // Titles and visibility are set before the page shows, so only the stored number of
            // buttons appears at first.
            SetButtonLabelTitle();
            
            // Each button's starting label, symbols and value follow the same rules as its stepper
            // command.
            ABtnLabel = $"{Settings.ABtn}";
            ABtnMText = Settings.ABtn == 1 ? " " : "-";
            ABtnPText = Settings.ABtn == 5 ? " " : "+";
            ABtnValue = Settings.ABtn;

            BBtnLabel = $"{Settings.BBtn}";
            BBtnLabel = $"{Settings.BBtn}";
            BBtnMText = Settings.BBtn == 1 ? " " : "-";
            BBtnPText = Settings.BBtn == 5 ? " " : "+";
            BBtnValue = Settings.BBtn;

            CBtnLabel = $"{Settings.CBtn}";
            CBtnLabel = $"{Settings.CBtn}";
            CBtnMText = Settings.CBtn == 1 ? " " : "-";
            CBtnPText = Settings.CBtn == 5 ? " " : "+";
            CBtnValue = Settings.CBtn;

            DBtnLabel = $"{Settings.DBtn}";
            DBtnLabel = $"{Settings.DBtn}";
            DBtnMText = Settings.DBtn == 1 ? " " : "-";
            DBtnPText = Settings.DBtn == 5 ? " " : "+";
            DBtnValue = Settings.DBtn;

            EBtnLabel = $"{Settings.EBtn}";
            EBtnLabel = $"{Settings.EBtn}";
            EBtnMText = Settings.EBtn == 1 ? " " : "-";
            EBtnPText = Settings.EBtn == 5 ? " " : "+";
            EBtnValue = Settings.EBtn;
            
            // Both messages are filled once here. After that, only the count command refreshes
            // them.
            BtsMessage = GetBtsMessage();
            DisMessage = GetDisMessage();
        }

        /// <summary>
        /// Prefixes a fixed sentence with the upper-case inline text of the current Settings.Btns
        /// choice.
        /// </summary>
        public string GetBtsMessage()
        {
            return $"{Settings.Btns.InlineTextUpper()} will appear on every card. Set the points for each button below:";
        }

        /// <summary>
        /// Only BTN.One gets the note about tapping the same button again to remove a point. Every
        /// other choice gets the note about changing points by tapping another button within the
        /// time frame.
        /// </summary>
        public string GetDisMessage()
        {
            return Settings.Btns == BTN.One
                ? "Tapping a button will increase your card's points. NOTE: To remove a point, tap button again."
                : "Tapping a button will increase your card's points. NOTE: Change the given point(s) by tapping another button within the time frame.";
        }
        
        /// <summary>
        /// Clears all five titles first so a smaller count leaves no stale titles, then sets titles
        /// and visibility from the integer value of Settings.Btns. Example: 3 shows A, B and C
        /// titled Left, Center and Right and hides D and E. A value outside 1 to 5 matches no case,
        /// so every title stays empty and the visibility flags keep their previous values.
        /// </summary>
        public void SetButtonLabelTitle()
        {
            ABtnTitleLabel = "";
            BBtnTitleLabel = "";
            CBtnTitleLabel = "";
            DBtnTitleLabel = "";
            EBtnTitleLabel = "";

            switch ((int) Settings.Btns)
            {
                case 1:
                    ABtnTitleLabel = "Button";
                    ABtnVisible = true;
                    BBtnVisible = false;
                    CBtnVisible = false;
                    DBtnVisible = false;
                    EBtnVisible = false;
                    break;
                
                case 2:
                    ABtnTitleLabel = "Left Button";
                    BBtnTitleLabel = "Right Button";
                    ABtnVisible = true;
                    BBtnVisible = true;
                    CBtnVisible = false;
                    DBtnVisible = false;
                    EBtnVisible = false;
                    break;
                
                case 3:
                    ABtnTitleLabel = "Left Button";
                    BBtnTitleLabel = "Center Button";
                    CBtnTitleLabel = "Right Button";
                    ABtnVisible = true;
                    BBtnVisible = true;
                    CBtnVisible = true;
                    DBtnVisible = false;
                    EBtnVisible = false;
                    break;
                
                case 4:
                    ABtnTitleLabel = "Far Left Button";
                    BBtnTitleLabel = "Left Button";
                    CBtnTitleLabel = "Right Button";
                    DBtnTitleLabel = "Far Right Button";
                    ABtnVisible = true;
                    BBtnVisible = true;
                    CBtnVisible = true;
                    DBtnVisible = true;
                    EBtnVisible = false;
                    break;
                
                case 5:
                    ABtnTitleLabel = "Far Left Button";
                    BBtnTitleLabel = "Left Button";
                    CBtnTitleLabel = "Center Button";
                    DBtnTitleLabel = "Right Button";
                    EBtnTitleLabel = "Far Right Button";
                    ABtnVisible = true;
                    BBtnVisible = true;
                    CBtnVisible = true;
                    DBtnVisible = true;
                    EBtnVisible = true;
                    break;
            }
        }

        /// <summary>
        /// The body is empty, so a call from the page when it appears does nothing here.
        /// </summary>
        public void OnAppearing()
        {

        }
    }
}
