/*
 * Gives LoginPage its introduction slides, a flag for the Start Learning button and a Skip
 * command. The slides are built once with the view model, and each one's image path is made at
 * that moment. Skip replaces the app's main page with a new AppShell.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace Japanese
{
    /// <summary>
    /// The five introduction slides of LoginPage; Skip and Start Learning both leave them for the
    /// app's Shell.
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Backing field for StartLearningButtonIsVisible; it starts false until something sets the
        /// property.
        /// </summary>
        bool _startLearningButtonIsVisible;

        #endregion
        #region Properties

        /// <summary>
        /// The slides keep the order of this list. Each LoginSlide constructor puts
        /// App._resourcesPath in front of its image name.
        /// </summary>
        public List<LoginSlide> ListOfItems { get; } = new List<LoginSlide>
        {
            new LoginSlide("Welcome", "introduction.svg", "Learn Japanese", "with flash cards", "Words from the JLPT and JFBP lists"),
            new LoginSlide("Cards", "cards.svg", "Choose", "your cards", "Pick card sets on the Cards screen to build your deck"),
            new LoginSlide("Deck", "deck.svg", "Learn, Practice", "and Quiz", "Study the cards in your deck in three modes"),
            new LoginSlide("Points", "points.svg", "Focus", "on hard words", "Cards you know well are hidden for a while"),
            new LoginSlide("Settings", "settings.svg", "Make it", "your own", "Change the timing, language, audio and theme"),
        };

        public bool StartLearningButtonIsVisible
        {
            get => _startLearningButtonIsVisible;
            // Goes through SetProperty so that a bound button can follow changes to its
            // visibility.
            set => SetProperty(ref _startLearningButtonIsVisible, value);
        }

        #endregion
        #region Commands

        /// <summary>
        /// Setting MainPage replaces the whole root page, so the slides are not kept under the
        /// Shell to go back to.
        /// </summary>
        public ICommand SkipCommand { get; } = new Command(() => Application.Current.MainPage = new Views.AppShell());

        #endregion
    }

    /// <summary>
    /// One slide: a header, an image from the embedded resources and three lines of text.
    /// </summary>
    public class LoginSlide
    {
        public LoginSlide(string headerText, string image, string subText1, string subText2, string subText3)
        {
            HeaderText = headerText;
            // The two strings are joined directly, so App._resourcesPath must already end with any
            // separator the path needs.
            ImageSource = App._resourcesPath + image;
            SubText1 = subText1;
            SubText2 = subText2;
            SubText3 = subText3;
        }

        /// <summary>
        /// All five values are set only in the constructor and raise no change events, so a slide
        /// stays fixed after it is built.
        /// </summary>
        public string HeaderText { get; }
        public string ImageSource { get; }
        public string SubText1 { get; }
        public string SubText2 { get; }
        public string SubText3 { get; }
    }
}
