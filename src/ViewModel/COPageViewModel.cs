/*
 * Backs a page of five yes/no switches for the information labels shown over the card screen. Each
 * switch has a command, a text property and a state property. The constructor fills text and state
 * from the matching Settings flag. Each command flips the switch based on the text the button
 * sends, updates both properties and stores the result with App.DB.UpdSet under its own SET
 * member. All five switches share one mapping: on is "Yes" with state "E", and off is "No" with
 * state "D".
 */
using System.Windows.Input;
using Japanese.Enums;
using Xamarin.Forms;

namespace Japanese.ViewModel
{
    public class COPageViewModel : BaseViewModel
    {
        string _cidBtnState;
        string _cidBtnText;
        string _cifBtnState;
        string _cifBtnText;
        string _codBtnState;
        string _codBtnText;
        string _difBtnState;
        string _difBtnText;
        string _tifBtnState;
        string _tifBtnText;

        public COPageViewModel()
        {
            IntroTitle = "Screen Display";
            IntroFooter = "You can turn on and off the different information labels that appear on the top of the card screen. If you turn off all of these options then the information area will close to allow you to focus your attention on the words themselves.";
            
            // The parameter is the button's current text and a tap flips it: "No" turns the
            // label on; any other text turns it off.
            CidBtnCmd = new Command<string>(btnText =>
            {
                // Text and state both come from the same ToBool result, so they cannot disagree. A
                // null or unexpected parameter counts as not "No" and turns the label off.
                var value = btnText == "No" ? ONOFF.On : ONOFF.Off;
                CidBtnText = value.ToBool() ? "Yes" : "No";
                CidBtnState = value.ToBool() ? "E" : "D";
                // Persists under SET.Cid; the other commands differ only in the properties they
                // set and the SET member they pass.
                App.DB.UpdSet(SET.Cid, value.ToBool());
            });

            CodBtnCmd = new Command<string>(btnText =>
            {
                var value = btnText == "No" ? ONOFF.On : ONOFF.Off;
                CodBtnText = value.ToBool() ? "Yes" : "No";
                CodBtnState = value.ToBool() ? "E" : "D";
                // Uses SET.Cod. Mixing up these keys would make one button change another label's
                // setting.
                App.DB.UpdSet(SET.Cod, value.ToBool());
            });

            CifBtnCmd = new Command<string>(btnText =>
            {
                var value = btnText == "No" ? ONOFF.On : ONOFF.Off;
                CifBtnText = value.ToBool() ? "Yes" : "No";
                CifBtnState = value.ToBool() ? "E" : "D";
                App.DB.UpdSet(SET.Cif, value.ToBool());
            });

            DifBtnCmd = new Command<string>(btnText =>
            {
                var value = btnText == "No" ? ONOFF.On : ONOFF.Off;
                DifBtnText = value.ToBool() ? "Yes" : "No";
                DifBtnState = value.ToBool() ? "E" : "D";
                App.DB.UpdSet(SET.Dif, value.ToBool());
            });

            TifBtnCmd = new Command<string>(btnText =>
            {
                var value = btnText == "No" ? ONOFF.On : ONOFF.Off;
                TifBtnText = value.ToBool() ? "Yes" : "No";
                TifBtnState = value.ToBool() ? "E" : "D";
                App.DB.UpdSet(SET.Tif, value.ToBool());
            });

            // Initial values use the same mapping as the commands, so the first tap on a button
            // showing "No" turns it on.
            CidBtnState = Settings.Cid ? "E" : "D";
CidBtnText = Settings.Cid ? "Yes" : "No";

CodBtnState = Settings.Cod ? "E" : "D";
CodBtnText = Settings.Cod ? "Yes" : "No";

CifBtnState = Settings.Cif ? "E" : "D";
CifBtnText = Settings.Cif ? "Yes" : "No";
       
DifBtnState = Settings.Dif ? "E" : "D";
DifBtnText = Settings.Dif ? "Yes" : "No";

TifBtnState = Settings.Tif ? "E" : "D";
TifBtnText = Settings.Tif ? "Yes" : "No";
}

        /// <summary>
        /// Has an empty body, so calling it changes nothing.
        /// </summary>
        public void OnAppearing()
        {

        }

        /// <summary>
        /// Each command takes a string parameter, the button's current text, as the lambdas above
        /// expect.
        /// </summary>
        public ICommand CidBtnCmd { get; set; }
public ICommand CifBtnCmd { get; set; }
public ICommand CodBtnCmd { get; set; }
public ICommand DifBtnCmd { get; set; }
public ICommand TifBtnCmd { get; set; }

public string CidBtnState { get { return _cidBtnState; } set { SetProperty(ref _cidBtnState, value); } }
public string CidBtnText { get { return _cidBtnText; } set { SetProperty(ref _cidBtnText, value); } }
public string CifBtnState { get { return _cifBtnState; } set { SetProperty(ref _cifBtnState, value); } }
public string CifBtnText { get { return _cifBtnText; } set { SetProperty(ref _cifBtnText, value); } }
public string CodBtnState { get { return _codBtnState; } set { SetProperty(ref _codBtnState, value); } }
public string CodBtnText { get { return _codBtnText; } set { SetProperty(ref _codBtnText, value); } }
public string DifBtnState { get { return _difBtnState; } set { SetProperty(ref _difBtnState, value); } }
public string DifBtnText { get { return _difBtnText; } set { SetProperty(ref _difBtnText, value); } }
public string TifBtnState { get { return _tifBtnState; } set { SetProperty(ref _tifBtnState, value); } }
public string TifBtnText { get { return _tifBtnText; } set { SetProperty(ref _tifBtnText, value); } }
}
}
