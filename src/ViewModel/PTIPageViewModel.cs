/*
 * Backs the page that sets how long a phrase stays on screen (PTI), with its choices split into a
 * seconds group and a minutes group (TIME1). Picking a unit shows that group and selects its
 * default time, while tapping a time selects it directly. Both paths rebuild TimeMessage from
 * Settings.Pti.InlineText().
 */
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using System;
using Japanese.Enums;
using Japanese.Helpers;

namespace Japanese.ViewModel
{
    public class PTIPageViewModel : BaseViewModel
    {
        ParamViewModel[] _time;
        ParamViewModel[] _pti;

        string _timeMessage;
        bool _secondsVisible;
        bool _minutesVisible;

        public PTIPageViewModel()
        {
            TimeBtnCmd = new Command<string>(btnText =>
            {
                // The order is: mark the unit, show its group, pick its default with SET.Pti, then
                // build the message from Settings.Pti.
                Utils.SetState(btnText, Time, SET.None);
                SetTimeVisible(btnText);
                SetTimeSelected(btnText);
                TimeMessage = $"The phrase will appear for {Settings.Pti.InlineText()}. ";
            });

            OnTappedCmd = new Command<string>(btnText =>
            {
                Utils.SetState(btnText, PTI, SET.Pti);
                TimeMessage = $"The phrase will appear for {Settings.Pti.InlineText()}. ";
            });

            Time = Enum.GetValues(typeof(TIME1)).Cast<TIME1>().Select(x => new ParamViewModel{Id = (int)x, Name = x.Text()}).ToArray();
PTI = Enum.GetValues(typeof(PTI)).Cast<PTI>().Select(x => new ParamViewModel{Id = (int)x, Name = x.Text()}).ToArray();
            // Both arrays must exist before the SetState calls below. The unit name from
            // Settings.Pti.Time() chooses the visible group.
            SetTimeVisible(Settings.Pti.Time());

            Utils.SetState(Settings.Pti.Time(), Time, SET.None);
            Utils.SetState(Settings.Pti.Text(), PTI, SET.None);
            // The same sentence is built in three places, so a wording change must be made in
            // each.
            TimeMessage = $"The phrase will appear for {Settings.Pti.InlineText()}. ";
        }
        public void SetTimeSelected(string time)
        {
            // Only "Seconds" (PTI.Five) and "Minutes" (PTI.Sixty) are mapped. Any other unit
            // string changes no selection.
            switch (time)
            {
                case "Seconds":
                    Utils.SetState(Enums.PTI.Five.Text(), PTI, SET.Pti);
                    break;
                case "Minutes":
                    Utils.SetState(Enums.PTI.Sixty.Text(), PTI, SET.Pti);
                    break;
            }
        }

        public void SetTimeVisible(string time)
        {
            // One flag is true per known unit. Other strings leave both flags as they were.
            switch (time)
            {
                case "Seconds":
                    SecondsVisible = true;
                    MinutesVisible = false;
                    break;
                case "Minutes":
                    SecondsVisible = false;
                    MinutesVisible = true;
                    break;
            }
        }
        
        public void OnAppearing()
        {

        }

        //Properties
        public ParamViewModel[] Time { get { return _time; } set { SetProperty(ref _time, value); } }
        public ParamViewModel[] PTI { get { return _pti; } set { SetProperty(ref _pti, value); } }

        //Commands
        public ICommand TimeBtnCmd { get; }
        public ICommand OnTappedCmd { get; }
        public string TimeMessage { get { return _timeMessage; } set { SetProperty(ref _timeMessage, value); } }

        public bool SecondsVisible { get { return _secondsVisible; } set { SetProperty(ref _secondsVisible, value); } }
        public bool MinutesVisible { get { return _minutesVisible; } set { SetProperty(ref _minutesVisible, value); } }
    }
}
