/*
 * Backs the card selection settings page: an adaptive select switch and a choice of card order.
 * The switch command flips its text and state, stores the value with App.DB.UpdSet and rebuilds
 * AdpMessage. The order command marks the chosen CO entry with SET.Co and rebuilds CoMessage. Both
 * messages are computed from Settings, not from the values the commands just handled.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Japanese.Enums;
using Japanese.Helpers;
using Xamarin.Forms;

namespace Japanese.ViewModel
{
    public class CSPageViewModel : BaseViewModel
    {
        string _coMessage;
        string _adpMessage;
        string _adpBtnText;
        string _adpBtnState;
        ParamViewModel[] _co;

        public CSPageViewModel()
        {
            AdpBtnCmd = new Command<string>(btnText =>
            {
                // The button sends its current text and a tap flips it: "Off" turns it on, any
                // other text turns it off.
                var value = btnText == "Off" ? ONOFF.On : ONOFF.Off;
                AdpBtnText = value.ToBool() ? "On" : "Off";
                AdpBtnState = value.ToBool() ? "E" : "D";
                App.DB.UpdSet(SET.Adp, value.ToBool());
                // GetAdpMessage reads Settings.Adp, so the message matches the new value only once
                // UpdSet has changed that setting.
                AdpMessage = GetAdpMessage();
            });

            CoBtnCmd = new Command<string>(btnText =>
            {
                Utils.SetState(btnText, Co, SET.Co);
                // Computed after SetState so that, where SetState has stored the choice in
                // Settings.Co, the message describes the order just picked.
                CoMessage = GetCoMessage();
            });

            AdpBtnState = Settings.Adp ? "E" : "D";
AdpBtnText = Settings.Adp ? "On" : "Off";
AdpMessage = GetAdpMessage();
CoMessage = GetCoMessage();
// Co must be built here, before the SetState call below marks the entry matching the saved order.
// The messages above need only Settings.
Co = Enum.GetValues(typeof(CO)).Cast<CO>().Select(x => new ParamViewModel{Id = (int)x, Name = x.Text()}).ToArray();
            Utils.SetState(Settings.Co.Text(), Co, SET.None);
        }

        public string GetCoMessage()
        {
            // Only the three CO values shown have text. Any other value throws instead of
            // returning an empty message.
            switch (Settings.Co)
            {
                case CO.Random:
                    return "Card selection will be random. When the cards order is random, the position buttons around the card screen that allow you to move to first, last, previous or next card will not appear.";
                case CO.FirstToLast:
                    return "Cards are shown in 1,2,3 order.";
                case CO.LastToFirst:
                    return "Cards are shown in 3,2,1 order.";
                default:
                    throw new Exception("Unhandled value: " + Settings.Co);
            }
        }

        public string GetAdpMessage()
        {
            // Settings.Adp alone picks one of two fixed texts.
            return Settings.Adp
                ? "As you turned on Adaptive Select then cards with high point scores are less likely to be selected so as to show you the cards you are less familiar with more often. For example if a card has a score of 5 points there is only a 20 % chance that it will be selected to appear next. "
                : "As you turned off Adaptive Select then all cards will be presented to you with equal weight and will not take into account the point score of the card";
        }

        public void OnAppearing()
        {

        }

        //Properties

        public string CoMessage
        {
            get { return _coMessage; }
            set { SetProperty(ref _coMessage, value); }
        }

        public string AdpMessage
        {
            get { return _adpMessage; }
            set { SetProperty(ref _adpMessage, value); }
        }

        public string AdpBtnText
        {
            get { return _adpBtnText; }
            set { SetProperty(ref _adpBtnText, value); }
        }

        public string AdpBtnState
        {
            get { return _adpBtnState; }
            set { SetProperty(ref _adpBtnState, value); }
        }

        public ParamViewModel[] Co { get { return _co; } set { SetProperty(ref _co, value); } }
        
        //Commands
        public ICommand CoBtnCmd { get; set; }
        public ICommand AdpBtnCmd { get; set; }
    }
}
