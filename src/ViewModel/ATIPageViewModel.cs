/*
 * Builds two button lists from the TIME1 and ATI enums and keeps their selected state, the
 * Minutes/Seconds visibility flags and TimeMessage in step with Settings.Ati. The constructor
 * fills Time and ATI first, because both commands and the startup calls pass those arrays to
 * Utils.SetState. Choosing a time unit switches which group is visible, selects ATI.Sixty or
 * ATI.Five, and rewrites the message. Tapping an ATI button only updates that button's state and
 * the message.
 */
using Japanese.Enums;
using Japanese.Helpers;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Japanese.ViewModel
{
    public class ATIPageViewModel : BaseViewModel
    {
        //Private variables. Naming convention matches property but with lowercase letter
        private ParamViewModel[] _ati;
        private ParamViewModel[] _time;
        private string? _timeMessage;
        private bool _minutesVisible;
        private bool _secondsVisible;

        //Public properties
        public ParamViewModel[] ATI
        {
            get => _ati;
            set => SetProperty(ref _ati, value);
        }
        public ParamViewModel[] Time
        {
            get => _time;
            set => SetProperty(ref _time, value);
        }
        public ICommand TimeBtnCmd { get; }
        public ICommand OnTappedCmd { get; }

        public string? TimeMessage
        {
            get => _timeMessage;
            set => SetProperty(ref _timeMessage, value);
        }
        public bool MinutesVisible
        {
            get => _minutesVisible;
            set => SetProperty(ref _minutesVisible, value);
        }
        public bool SecondsVisible
        {
            get => _secondsVisible;
            set => SetProperty(ref _secondsVisible, value);
        }

        public ATIPageViewModel()
        {
            Time = Enum.GetValues(typeof(TIME1))
                .Cast<TIME1>()
                .Select(x => new ParamViewModel
                {
                    Id = (int)x,
                    Name = x.Text()
                })
                .ToArray();

            ATI = Enum.GetValues(typeof(Japanese.Enums.ATI))
                .Cast<Japanese.Enums.ATI>()
                .Select(x => new ParamViewModel
                {
                    Id = (int)x,
                    Name = x.Text()
                })
                .ToArray();

            // The message is built last, after SetTimeSelected has called Utils.SetState with
            // SET.Ati, so it reads Settings.Ati once those calls have run.
            TimeBtnCmd = new Command<string>((string btnText) =>
            {
                Utils.SetState(btnText, Time, SET.None);
                SetTimeVisible(btnText);
                SetTimeSelected(btnText);
                TimeMessage = $"The meaning will appear for {Settings.Ati.InlineText()}. ";
            });

            OnTappedCmd = new Command<string>((string btnText) =>
            {
                Utils.SetState(btnText, ATI, SET.Ati);
                TimeMessage = $"The phrase and meaning will appear for {Settings.Ati.InlineText()}. ";
            });

            // Startup restores the page from Settings.Ati. Its Time() text picks the visible group
            // and the selected time button, and its Text() picks the selected ATI button, both
            // passed with SET.None.
            SetTimeVisible(Settings.Ati.Time());
            Utils.SetState(Settings.Ati.Time(), Time, SET.None);
            Utils.SetState(Settings.Ati.Text(), ATI, SET.None);
            TimeMessage = $"The phrase and meaning will appear for {Settings.Ati.InlineText()}. ";
        }

        public void SetTimeSelected(string time)
        {
            // Only the exact texts "Minutes" and "Seconds" match. Any other text leaves the ATI
            // selection unchanged.
            switch (time)
            {
                case "Minutes":
                    Utils.SetState(Japanese.Enums.ATI.Sixty.Text(), ATI, SET.Ati);
                    break;
                case "Seconds":
                    Utils.SetState(Japanese.Enums.ATI.Five.Text(), ATI, SET.Ati);
                    break;
                default:
                    break;
            }
        }

        public void SetTimeVisible(string time)
        {
            // The two flags are set as a pair, so exactly one group is visible after a match. An
            // unmatched text keeps both flags as they were, which right after construction means
            // both false.
            switch (time)
            {
                case "Minutes":
                    SecondsVisible = false;
                    MinutesVisible = true;
                    break;
                case "Seconds":
                    SecondsVisible = true;
                    MinutesVisible = false;
                    break;
                default:
                    break;
            }
        }

        public void OnAppearing()
        {
        }
    }
}
