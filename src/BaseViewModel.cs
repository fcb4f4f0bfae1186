/*
 * Base view model that adds three bindable strings and two async commands taking a string to the
 * MvvmHelpers base. Each setter goes through SetProperty, which raises change notification only
 * when the value actually changes. The constructor assigns OpenPageCmd only; DeleteQuizCmd is not
 * set here.
 */
namespace Japanese
{
    using MvvmHelpers;
    using MvvmHelpers.Commands;
    using MvvmHelpers.Interfaces;


    using Xamarin.Forms;

    using Japanese.Enums;

    public class BaseViewModel : MvvmHelpers.BaseViewModel
    {
        #region Fields

        private string _introFooter;
        private string _introTitle;
        private string _pageTitle;

        #endregion
#region Properties

        public string IntroFooter
        {
            get => _introFooter;
            set => SetProperty(ref _introFooter, value);
        }

        public string IntroTitle
        {
            get => _introTitle;
            set => SetProperty(ref _introTitle, value);
        }

        public string PageTitle
        {
            get => _pageTitle;
            set => SetProperty(ref _pageTitle, value);
        }

        #endregion
#region Commands

        public IAsyncCommand<string> OpenPageCmd { get; set; }

        public IAsyncCommand<string> DeleteQuizCmd { get; set; }

        #endregion

        public BaseViewModel()
        {
            // The two nulls leave canExecute and the exception handler unset, and false tells
            // AsyncCommand not to resume on the captured context after Helper.OpenPageAsync
            // finishes.
            OpenPageCmd =
              new AsyncCommand<string>(Helper.OpenPageAsync , null, null, false);
        }
    }
}
