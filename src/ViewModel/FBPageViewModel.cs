/*
 * Drives a feedback form whose mode buttons are built from every value of the FB enum. Choosing a
 * mode sets SelectedFB and rewrites the field headers and the submit caption. OnAppearing selects
 * the first mode, so these are filled before the form is used. The MessageText setter uses the
 * selected mode to decide whether submitting is disabled. SubmitFeedback checks the email, sends
 * the entry through Helper.LogFeedback, reports the outcome and clears the fields, while
 * SubmitButtonClicked blocks a second submission that starts while the first one is still
 * awaiting.
 */
using Japanese.Enums;
using Japanese.Helpers;
using MvvmHelpers;
using MvvmHelpers.Commands;
using MvvmHelpers.Interfaces;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Japanese.ViewModel
{
    public class FBPageViewModel : BaseViewModel
    {
        /// <summary>
        /// SubmitFeedback applies this pattern case-insensitively with a 250 ms match timeout, and
        /// only when an email was entered.
        /// </summary>
        private const string emailRegex = @"^(?(\"")(\"".+?(?<!\\)\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
                                           @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$";

        private bool IsValid;


        private ParamViewModel[] _mode;

        private FB SelectedFB;

        private string _NameHeader;
        private string _NameText;

        private string _EmailHeader;
        private string _EmailText;

        private string _MessageHeader;
        private string _MessageText;
        private string _SubmitButtonText;

        private bool _submitButtonIsDisabled;
        private bool _submitButtonClicked;

        /// <summary>
        /// Fields start as "" so the submit checks compare against empty strings rather than null.
        /// Mode gets one entry per FB value, with Id set to the numeric value and Name set to its
        /// Text() caption.
        /// </summary>
        public FBPageViewModel()
        {
            ModeBtnCmd = new Xamarin.Forms.Command<string>(ModeBtn);
            SubmitBtnCmd = new AsyncCommand(SubmitFeedback);

            NameText = EmailText = "";
            MessageText = "";
            Mode = Enum.GetValues(typeof(FB)).Cast<FB>().Select(x => new ParamViewModel
            {
                Id = (int)x,
                Name = x.Text()
            }).ToArray();
        }

        /// <summary>
        /// SelectedFB must be set before the user types, because the MessageText setter reads it.
        /// </summary>
        private void ModeBtn(string btnText)
        {
            Utils.SetState(btnText, Mode);
            SelectedFB = btnText.TOFB();
            SetMode(btnText);
        }


        /// <summary>
        /// A string that maps to an FB value outside the three handled cases leaves all four
        /// captions as they were.
        /// </summary>
        public void SetMode(string btn)
        {
            var x = btn.TOFB();

            switch (x)
            {
                case FB.Suggestions:
                    NameHeader = "Name (Optional)";
                    EmailHeader = "Email (Optional)";
                    MessageHeader = "Your Suggestion";
                    SubmitButtonText = "Submit Suggestion";
                    break;
                case FB.Issues:
                    NameHeader = "Name (Optional)";
                    EmailHeader = "Email (Optional)";
                    MessageHeader = "Your Issue";
                    SubmitButtonText = "Submit Issue";
                    break;
                case FB.Questions:
                    NameHeader = "Name";
                    EmailHeader = "Email";
                    MessageHeader = "Your Question";
                    SubmitButtonText = "Submit Question";
                    break;
            }
        }

        /// <summary>
        /// Only the exact path "HomeTab/Review" calls the app's review method, with argument 0; any
        /// other path does nothing.
        /// </summary>
        private async Task Review(string Path)
        {
            if (Path == "HomeTab/Review")
                await (Application.Current as App).ReviewAppAsync(0);
        }

        public async Task SubmitFeedback()
        {
            // A second invocation that arrives while the first is awaiting a dialog or LogFeedback
            // returns at once. Both paths that finish reset the flag.
            if (SubmitButtonClicked) return;

            SubmitButtonClicked = true;
            // An empty email skips validation entirely, so an optional email can be left blank.
            if (!string.IsNullOrEmpty(EmailText))
            {
                IsValid = Regex.IsMatch(EmailText, emailRegex, RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
                if (!IsValid)
                {
                    await Shell.Current.DisplayAlert("Invalid Email",
                                                     "Please enter a valid email address\n",
                                                     "OK");
                    // The flag is reset before returning so the user can correct the address; the
                    // entered fields are kept.
                    SubmitButtonClicked = false;
                    return;
                }
            }

            // The boolean from LogFeedback picks the dialog: true gives a "Submitted" title with
            // the Submitted() text, false gives an "Accepted" title with the NotSubmitted() text.
            // The fields are cleared in both cases.
            if (await Helper.LogFeedback(NameText, EmailText, MessageText, (int)SelectedFB))
                await Shell.Current.DisplayAlert($"{SelectedFB.SingleText()} Submitted", SelectedFB.Submitted(), "OK");
            else
                await Shell.Current.DisplayAlert($"{SelectedFB.SingleText()} Accepted", SelectedFB.NotSubmitted(), "OK");

            // The chained assignment sets MessageText first. Its setter then disables submitting
            // in each handled mode, because an empty message always fails the check.
            NameText = EmailText = MessageText = "";
            SubmitButtonClicked = false;
        }

        #region Methods

        public void OnAppearing()
        {
            // Mode[0] is the FB value that Enum.GetValues returns first, since that method sorts
            // values by their underlying number.
            ModeBtn(Mode[0].Name);
        }
        #endregion


        #region Button Binding Properties

        public ParamViewModel[] Mode
        {
            get => _mode;
            set => SetProperty(ref _mode, value);
        }

        public ICommand ModeBtnCmd { get; set; }
        public string NameHeader
        {
            get => _NameHeader;
            set => SetProperty(ref _NameHeader, value);
        }

        public string NameText
        {
            get => _NameText;
            set => SetProperty(ref _NameText, value);
        }

        public string EmailHeader
        {
            get => _EmailHeader;
            set => SetProperty(ref _EmailHeader, value);
        }

        public string EmailText
        {
            get => _EmailText;
            set => SetProperty(ref _EmailText, value);
        }

        public string MessageHeader
        {
            get => _MessageHeader;
            set => SetProperty(ref _MessageHeader, value);
        }

        public string MessageText
        {
            get => _MessageText;
            set
            {
                // The disabled state is recomputed only here, from the incoming value and the
                // current NameText and EmailText. Suggestions and Issues need only a non-empty
                // message. Questions need all three fields non-empty, so the state is not
                // rechecked after an edit to the name or email until the message changes again.
                if (SelectedFB == FB.Suggestions || SelectedFB == FB.Issues)
                    SubmitButtonIsDisabled = value == "";

                if (SelectedFB == FB.Questions)
                {
                    if (value != "" && NameText != "" && EmailText != "")
                        SubmitButtonIsDisabled = false;
                    else
                        SubmitButtonIsDisabled = true;
                }

                SetProperty(ref _MessageText, value);
            }
        }

        public string SubmitButtonText
        {
            get => _SubmitButtonText;
            set => SetProperty(ref _SubmitButtonText, value);
        }

        public bool SubmitButtonIsDisabled
        {
            get => _submitButtonIsDisabled;
            set => SetProperty(ref _submitButtonIsDisabled, value);
        }

        public bool SubmitButtonClicked
        {
            get => _submitButtonClicked;
            set => SetProperty(ref _submitButtonClicked, value);
        }

        public IAsyncCommand SubmitBtnCmd { get; set; }

        #endregion
    }
}
