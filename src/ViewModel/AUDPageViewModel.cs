/*
 * Backs the audio settings page: two toggle commands turn phrase and meaning audio on or off, and
 * two stepper commands move the phrase and meaning repeat counts within 1 to 5. Each command
 * writes its change to the database or to Settings, refreshes the bound text and visibility
 * properties, and then rebuilds the explanatory messages through SetPhraseAndMeaningMessages. The
 * constructor wires the commands and fills the button, visibility, stepper and message properties
 * from Settings, so the page opens in step with the stored values. OnAppearing separately checks
 * whether text-to-speech offers a Japanese locale.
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
    public class AUDPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The page binds to these commands, and each takes a string parameter. For the toggles it
        /// is the button's current text, and for the steppers it is compared against "-" and "+".
        /// </summary>
        public ICommand AudpBtnCmd { get; set; }
        public ICommand AudmBtnCmd { get; set; }
        public ICommand RpBtnCmd { get; set; }
        public ICommand RmBtnCmd { get; set; }
        /// <summary>
        /// Button state code: "E" when phrase audio is on and "D" when it is off. AudpBtnText
        /// carries the matching "On" or "Off".
        /// </summary>
        private string _audpBtnState;
        public string AudpBtnState
        {
            get => _audpBtnState;
            set => SetProperty(ref _audpBtnState, value);
        }
        private string _audpBtnText;
        public string AudpBtnText
        {
            get => _audpBtnText;
            set => SetProperty(ref _audpBtnText, value);
        }
        /// <summary>
        /// The meaning-audio button uses the same "E"/"D" and "On"/"Off" pairs as the phrase
        /// button.
        /// </summary>
        private string _audmBtnState;
        public string AudmBtnState
        {
            get => _audmBtnState;
            set => SetProperty(ref _audmBtnState, value);
        }
        private string _audmBtnText;
        public string AudmBtnText
        {
            get => _audmBtnText;
            set => SetProperty(ref _audmBtnText, value);
        }
        /// <summary>
        /// Hold the current repeat counts as plain digits, for example "3".
        /// </summary>
        private string _rmLabel;
        public string RmLabel
        {
            get => _rmLabel;
            set => SetProperty(ref _rmLabel, value);
        }
        private string _rpLabel;
        public string RpLabel
        {
            get => _rpLabel;
            set => SetProperty(ref _rpLabel, value);
        }
        private string _meaningMessage1;
        public string MeaningMessage1
        {
            get => _meaningMessage1;
            set => SetProperty(ref _meaningMessage1, value);
        }
        private string _meaningMessage2;
        public string MeaningMessage2
        {
            get => _meaningMessage2;
            set => SetProperty(ref _meaningMessage2, value);
        }
        private string _phraseMessage1;
        public string PhraseMessage1
        {
            get => _phraseMessage1;
            set => SetProperty(ref _phraseMessage1, value);
        }
        private string _phraseMessage2;
        public string PhraseMessage2
        {
            get => _phraseMessage2;
            set => SetProperty(ref _phraseMessage2, value);
        }
        /// <summary>
        /// Stepper symbols are normally "-" and "+". Each becomes a single space once its count
        /// reaches the limit at its end: 1 for minus, 5 for plus.
        /// </summary>
        private string _rmMText;
        public string RmMText
        {
            get => _rmMText;
            set => SetProperty(ref _rmMText, value);
        }
        private string _rmPText;
        public string RmPText
        {
            get => _rmPText;
            set => SetProperty(ref _rmPText, value);
        }
        private string _rpMText;
        public string RpMText
        {
            get => _rpMText;
            set => SetProperty(ref _rpMText, value);
        }
        private string _rpPText;
        public string RpPText
        {
            get => _rpPText;
            set => SetProperty(ref _rpPText, value);
        }
        
        /// <summary>
        /// AudSettingVisible is true when either kind of audio is on, while the other two flags
        /// each follow only their own setting.
        /// </summary>
        private bool _audSettingVisible;
        public bool AudSettingVisible
        {
            get => _audSettingVisible;
            set => SetProperty(ref _audSettingVisible, value);
        }
        private bool _audpSettingVisible;
        public bool AudpSettingVisible
        {
            get => _audpSettingVisible;
            set => SetProperty(ref _audpSettingVisible, value);
        }
        private bool _audmSettingVisible;
        public bool AudmSettingVisible
        {
            get => _audmSettingVisible;
            set => SetProperty(ref _audmSettingVisible, value);
        }
        
        /// <summary>
        /// Set only by OnAppearing after the locale lookup finishes. It reads false until then
        /// because that is the field's default.
        /// </summary>
        private bool _japaneseLanguageAvailable;
        public bool JapaneseLanguageAvailable
        {
            get => _japaneseLanguageAvailable;
            set => SetProperty(ref _japaneseLanguageAvailable, value);
        }

        public AUDPageViewModel()
        {
            // The parameter is the button's current text and a tap flips it; the button text and
            // state are set from the new value.
            AudpBtnCmd = new Command<string>((btnText) =>
            {
                // "Off" turns it on; any other text turns it off.
                ONOFF onOff = btnText == "Off" ? ONOFF.On : ONOFF.Off;
                // Text and state come from the new value, so a tap on "Off" leaves the button
                // showing "On" with state "E".
                AudpBtnText = onOff.ToBool() ? "On" : "Off";
                AudpBtnState = onOff.ToBool() ? "E" : "D";
                // Persists the new value. The visibility lines below then read Settings, not
                // onOff, so they show whatever Settings returns after this call.
                App.DB.UpdSet(SET.Audp, onOff.ToBool());

                AudSettingVisible = Settings.Audp || Settings.Audm;
                AudpSettingVisible = Settings.Audp;
                SetPhraseAndMeaningMessages();
            });
            AudmBtnCmd = new Command<string>((btnText) =>
            {
                // Same flip as the phrase toggle, applied to meaning audio and SET.Audm.
                ONOFF onOff = btnText == "Off" ? ONOFF.On : ONOFF.Off;
                AudmBtnText = onOff.ToBool() ? "On" : "Off";
                AudmBtnState = onOff.ToBool() ? "E" : "D";
                App.DB.UpdSet(SET.Audm, onOff.ToBool());

                AudSettingVisible = Settings.Audp || Settings.Audm;
                AudmSettingVisible = Settings.Audm;
                SetPhraseAndMeaningMessages();
            });
            RpBtnCmd = new Xamarin.Forms.Command<string>((btnText) =>
            {
                // The guards keep Rp within 1 to 5: at 5 a "+" leaves it at 5, and at 1 a "-"
                // leaves it at 1. Any other parameter changes nothing but still refreshes the
                // labels and messages.
                if (btnText == "-" && Settings.Rp > 1) Settings.Rp--;
                if (btnText == "+" && Settings.Rp < 5) Settings.Rp++;
                // Example: moving Rp from 4 to 5 turns RpPText into a space and keeps RpMText as
                // "-".
                RpMText = Settings.Rp == 1 ? " " : "-";
                RpPText = Settings.Rp == 5 ? " " : "+";
                RpLabel = $"{Settings.Rp}";
                // The message quotes the count, so it must be rebuilt after every step.
                SetPhraseAndMeaningMessages();
            });
            RmBtnCmd = new Xamarin.Forms.Command<string>((btnText) =>
            {
                // Same clamped stepper as RpBtnCmd, applied to the meaning count Rm.
                if (btnText == "-" && Settings.Rm > 1) Settings.Rm--;
                if (btnText == "+" && Settings.Rm < 5) Settings.Rm++;
                RmMText = Settings.Rm == 1 ? " " : "-";
                RmPText = Settings.Rm == 5 ? " " : "+";
                RmLabel = $"{Settings.Rm}";
                SetPhraseAndMeaningMessages();
            });
            
            // The starting values use the same rules as the command bodies, so the page matches
            // the stored settings before any tap.
            AudpBtnState = Settings.Audp ? "E" : "D";
            AudpBtnText = Settings.Audp ? "On" : "Off";
            AudmBtnState = Settings.Audm ? "E" : "D";
            AudmBtnText = Settings.Audm ? "On" : "Off";
            
            AudSettingVisible = Settings.Audp || Settings.Audm;
            AudpSettingVisible = Settings.Audp;
            AudmSettingVisible = Settings.Audm;

            RpMText = Settings.Rp == 1 ? " " : "-";
            RpPText = Settings.Rp == 5 ? " " : "+";
            RpLabel = $"{Settings.Rp}";
            RmMText = Settings.Rm == 1 ? " " : "-";
            RmPText = Settings.Rm == 5 ? " " : "+";
            RmLabel = $"{Settings.Rm}";
            
            SetPhraseAndMeaningMessages();
        }

        /// <summary>
        /// Builds the second phrase and meaning messages from the current Settings. With phrase
        /// audio on and Rp at 3, the phrase message quotes 3 plays. With it off, the message says
        /// no audio plays. Every command calls this so the text follows the latest toggle and
        /// count.
        /// </summary>
        public void SetPhraseAndMeaningMessages()
        {
            PhraseMessage2 =
                Settings.Audp
                    ? $"The audio will be played {Settings.Rp} time{Utils.S(Settings.Rp)} when the phrase appears"
                    : "No audio will be played when the phrase appears.";
            MeaningMessage2 =
                Settings.Audm
                    ? $"The audio will be played {Settings.Rm} time{Utils.S(Settings.Rm)} when the meaning appears"
                    : "No audio will be played when the meaning appears.";
        }
        
        /// <summary>
        /// Looks for a Japanese text-to-speech locale on the device and records whether one exists.
        /// Because the method is async void, callers cannot await it, and JapaneseLanguageAvailable
        /// changes only after it has returned.
        /// </summary>
        public async void OnAppearing()
        {
            var locales = await TextToSpeech.GetLocalesAsync();

            Locale japanese;
            // On iOS the match is by the full locale name. Other platforms match the country code
            // in either its two-letter or three-letter form.
            if (Device.RuntimePlatform == Device.iOS)
            {
                japanese = locales.FirstOrDefault(x => x.Name == "ja-JP");
            }
            else
            {
                japanese = locales.FirstOrDefault(x => x.Country == "JP" || x.Country == "JPN");
            }
            
            // FirstOrDefault yields null when no locale matched. The flag is cleared before the
            // alert is awaited, so it does not wait for the user to dismiss the alert.
            if (japanese == null)
            {
                JapaneseLanguageAvailable = false;
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Language Unavailable", "\nThe Japanese language pack has not yet been downloaded to this device.\n\nGo to Help > Settings > Card Audio to learn how to download this and and come back here to change the Audio settings\n", "Okay");
            }
            else
            {
                JapaneseLanguageAvailable = true;
            }
        }
    }
}
