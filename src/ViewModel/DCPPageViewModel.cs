/*
 * Backs the settings page for point reduction: which cards lose points (PRM) and how often (PRT),
 * with the PRT choices split into seconds, minutes and hours groups (TIME3). Picking a unit shows
 * only that group and selects a default interval in it. Tapping an interval selects it directly,
 * and picking a mode changes both explanations. PrmMessage and PrtMessage are rebuilt from
 * Settings after each change, and PrtMessage combines Settings.Prt, Settings.Prm and Settings.Pts.
 * The constructor builds the three button arrays before marking the saved choices in them.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Japanese.Enums;
using Japanese.Helpers;
using Xamarin.Forms;

namespace Japanese.ViewModel
{
    public class DCPPageViewModel : BaseViewModel
    {
        ParamViewModel[] _prm;
        ParamViewModel[] _prt;
        ParamViewModel[] _time;
        string _prmMessage;
        string _prtMessage;
        string _prtLabel;
        bool _secondsVisible;
        bool _minutesVisible;
        bool _hoursVisible;


        public DCPPageViewModel()
        {
            PrmBtnCmd = new Command<string>(btnText =>
            {
                Utils.SetState(btnText, Prm, SET.Prm);
                PrmMessage = GetPrmMessage();
                // PrtMessage is rebuilt as well because its wording depends on the reduction mode,
                // not only on the interval.
                PrtMessage = GetPrtMessage();
            });

            TimeBtnCmd = new Command<string>(btnText =>
            {
                // The order is: mark the unit button, show its group, choose the unit's default
                // interval with SET.Prt, then rebuild the text from Settings.
                Utils.SetState(btnText, Time , SET.None);
                SetTimeVisible(btnText);
                SetTimeSelected(btnText);
                PrtMessage = GetPrtMessage();
            });

            OnTappedCmd = new Command<string>(btnText =>
            {
                Utils.SetState(btnText, PRT, SET.Prt);
                PrtMessage = GetPrtMessage();
            });

            PrmMessage = GetPrmMessage();
PrtMessage = GetPrtMessage();

PrmMessage = GetPrmMessage();
// PrtLabel is set only in the constructor; none of the commands update it.
PrtLabel = Settings.Prt.Text();

            Prm = Enum.GetValues(typeof(PRM)).Cast<PRM>().Select(x => new ParamViewModel{Id = (int)x, Name = x.Text()}).ToArray();
Time = Enum.GetValues(typeof(TIME3)).Cast<TIME3>().Select(x => new ParamViewModel{Id = (int)x, Name = x.Text()}).ToArray();
PRT = Enum.GetValues(typeof(PRT)).Cast<PRT>().Select(x => new ParamViewModel{Id = (int)x, Name = x.Text()}).ToArray();
            // The unit name from Settings.Prt.Time() both picks the visible group and marks the
            // matching Time button.
            SetTimeVisible(Settings.Prt.Time());

            Utils.SetState(Settings.Prt.Time(), Time, SET.None);
            Utils.SetState(Settings.Prt.Text(), PRT, SET.None);

            Utils.SetState(Settings.Prm.Text(), Prm, SET.None);
            PrmMessage = GetPrmMessage();

            PrtLabel = Settings.Prt.Text();
        }

        public string GetPrmMessage()
        {
            // Any PRM value other than All and Random yields an empty string rather than an error.
            switch (Settings.Prm)
            {
                case PRM.All:
                    return "One point will be deducted from every card in the deck that has more than one point";
                case PRM.Random:
                    return "One point will be deducted from a randomly selected card in the deck that has more than one point";
                default:
                    return "";
            }
        }

        /// <summary>
        /// PRT.Never returns before PRM is consulted; otherwise the text depends on both settings.
        /// </summary>
        public string GetPrtMessage()
        {
            var innerText = Settings.Prt.InlineText();
            // Pts chooses singular or plural: 1 gives "1 point" and 3 gives "3 points". The same
            // text fills both the condition sentence and the Never message.
            var pts = $"{Settings.Pts} {(Settings.Pts == 1 ? "point" : "points")}";
            var condition = $" Cards that have less than {pts} will be viewable.";

            if (Settings.Prt == Enums.PRT.Never) return $"Cards with more than one point will not have their score reduced. When the number of points a card has goes above {pts} then the card will temporarily removed from view.";

            switch (Settings.Prm)
            {
                case PRM.All:
                    return $"Every {innerText}, all cards in the current deck with more than one point will have their points reduced by 1.\n\n{condition}";
                case PRM.Random:
                    return $"Every {innerText}, a random card in the current deck with more than one point will have its points reduced by 1.\n\n{condition}";
                // PRM values other than All and Random give an empty message, even when an
                // interval is set.
                default:
                    return "";
            }
        }

        public void SetTimeSelected(string time)
        {
            // Each unit maps to a fixed interval: "Seconds" to FiveSeconds, "Minutes" to OneMin
            // and "Hours" to OneHour. Other strings change nothing.
            switch (time)
            {
                case "Seconds":
                    Utils.SetState(Enums.PRT.FiveSeconds.Text(), PRT, SET.Prt);
                    break;
                case "Minutes":
                    Utils.SetState(Enums.PRT.OneMin.Text(), PRT, SET.Prt);
                    break;
                case "Hours":
                    Utils.SetState(Enums.PRT.OneHour.Text(), PRT, SET.Prt);
                    break;
            }
        }

        public void SetTimeVisible(string time)
        {
            // Exactly one of the three flags ends true for a known unit. Any other string leaves
            // them unchanged.
            switch (time)
            {
                case "Seconds":
                    SecondsVisible = true;
                    MinutesVisible = false;
                    HoursVisible = false;
                    break;
                case "Minutes":
                    SecondsVisible = false;
                    MinutesVisible = true;
                    HoursVisible = false;
                    break;
                case "Hours":
                    SecondsVisible = false;
                    MinutesVisible = false;
                    HoursVisible = true;
                    break;
            }
        }

        public void OnAppearing()
        {

        }

        public ParamViewModel[] Prm { get { return _prm; } set { SetProperty(ref _prm, value); } }
        public ParamViewModel[] PRT { get { return _prt; } set { SetProperty(ref _prt, value); } }
        public ParamViewModel[] Time { get { return _time; } set { SetProperty(ref _time, value); } }
        public string PrmMessage { get { return _prmMessage; } set { SetProperty(ref _prmMessage, value); } }
        public string PrtMessage { get { return _prtMessage; } set { SetProperty(ref _prtMessage, value); } }
        public string PrtLabel { get { return _prtLabel; } set { SetProperty(ref _prtLabel, value); } }
        public ICommand PrmBtnCmd { get; set; }
        public ICommand TimeBtnCmd { get; }
        public ICommand OnTappedCmd { get; }

        public bool SecondsVisible { get { return _secondsVisible; } set { SetProperty(ref _secondsVisible, value); } }
        public bool MinutesVisible { get { return _minutesVisible; } set { SetProperty(ref _minutesVisible, value); } }
        public bool HoursVisible { get { return _hoursVisible; } set { SetProperty(ref _hoursVisible, value); } }
    }
}
