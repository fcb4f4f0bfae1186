/*
 * Steps the Settings.Pts value between 1 and 10 through a single command fed "-" or "+", and keeps
 * the label, message and button texts in step with it. The constructor and the command fill the
 * same four properties the same way.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Japanese.ViewModel
{
    public class THRPageViewModel : BaseViewModel
    {
        private string _ptsLabel;
        private string _ptsMText;
        private string _ptsPText;
        private string _ptsMessage;

        public THRPageViewModel()
        {
            PtsBtnCmd = new Command<string>(btnText =>
            {
                // Each check clamps the step: "-" at 1 and "+" at 10 do nothing, and any other
                // text leaves Pts unchanged but still refreshes the texts below.
                if (btnText == "-" && Settings.Pts > 1) Settings.Pts--;
                if (btnText == "+" && Settings.Pts < 10) Settings.Pts++;

                // At a bound the button text becomes a single space.
                PtsMText = Settings.Pts == 1 ? " " : "-";
                PtsPText = Settings.Pts == 10 ? " " : "+";

                PtsLabel = Settings.Pts.ToString();
                PtsMessage = GetPtsMessage();
            });
            PtsMText = Settings.Pts == 1 ? " " : "-";
            PtsPText = Settings.Pts == 10 ? " " : "+";

            PtsLabel = Settings.Pts.ToString();
            PtsMessage = GetPtsMessage();
        }

        /// <summary>
        /// Uses the singular wording only when Pts is exactly 1; 4 gives "4 points".
        /// </summary>
        public string GetPtsMessage()
        {
            return Settings.Pts == 1
                ? "After a card has 1 point it will be temporarily removed from view."
                : $"After a card has {Settings.Pts} points it will be temporarily removed from view.";
        }

        public void OnAppearing()
        {
        }

        #region Properties

        public ICommand PtsBtnCmd { get; set; }

        // Pts settings
        public string PtsLabel
        {
            // The suffix is added on read, so a stored "3" reads as "3 pts" and "1" reads as "1
            // pt"; SetProperty compares the raw number text.
            get => _ptsLabel + (_ptsLabel == "1" ? " pt" : " pts");
            set => SetProperty(ref _ptsLabel, value, nameof(PtsLabel));
        }

        public string PtsMText
        {
            get => _ptsMText;
            set => SetProperty(ref _ptsMText, value, nameof(PtsMText));
        }

        public string PtsPText
        {
            get => _ptsPText;
            set => SetProperty(ref _ptsPText, value, nameof(PtsPText));
        }

        public string PtsMessage
        {
            get => _ptsMessage;
            set => SetProperty(ref _ptsMessage, value, nameof(PtsMessage));
        }
        #endregion
    }
}
