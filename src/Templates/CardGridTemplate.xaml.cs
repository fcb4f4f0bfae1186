/*
 * Extends BaseGridTemplate with a card's extra texts and six buttons, Hide and F1 to F5. Each
 * button is described by three parallel properties: a caption (HText, FnText), a state (HState,
 * FnState) and a command (TapHCommand, TapFnCommand). The buttons share the inherited
 * TapCommandParam, so each command gets the same object and which command runs is what tells the
 * buttons apart. Every state starts at "D", while texts, ids and commands start null. The
 * constructor only builds the XAML layout.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Templates
{
    /// <summary>
    /// One card of the card list: its number (Row), English (Text1), kana (Text2), kanji (Text3)
    /// and romaji (Text4), then a Hide button and the F1 to F5 buttons. Each button shows its
    /// XState and runs its TapXCommand with TapCommandParam, the card itself.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardGridTemplate : BaseGridTemplate
    {
        /// <summary>
        /// Text3 and Text4 sit beside the inherited Text1 and Text2. Both start null, so a card
        /// without those values leaves the matching label empty.
        /// </summary>
        public static readonly BindableProperty Text3Property = BindableProperty.Create(nameof(Text3), typeof(string), typeof(CardGridTemplate));
        public string Text3
        {
            get => (string)GetValue(Text3Property);
            set => SetValue(Text3Property, value);
        }

        public static readonly BindableProperty Text4Property = BindableProperty.Create(nameof(Text4), typeof(string), typeof(CardGridTemplate));
        public string Text4
        {
            get => (string)GetValue(Text4Property);
            set => SetValue(Text4Property, value);
        }

        /// <summary>
        /// Row is a string rather than a number, so it binds straight into a label's text without a
        /// converter. Any number formatting is left to whoever sets it.
        /// </summary>
        public static readonly BindableProperty RowProperty = BindableProperty.Create(nameof(Row), typeof(string), typeof(CardGridTemplate));
        public string Row
        {
            get => (string)GetValue(RowProperty);
            set => SetValue(RowProperty, value);
        }

        /// <summary>
        /// The card's id; nothing on screen reads it.
        /// </summary>
        public static readonly BindableProperty PhraseIdProperty = BindableProperty.Create(nameof(PhraseId), typeof(string), typeof(CardGridTemplate));
        public string PhraseId
        {
            get => (string)GetValue(PhraseIdProperty);
            set => SetValue(PhraseIdProperty, value);
        }

        /// <summary>
        /// This is the Hide button's caption. Text, state and command are separate properties for
        /// each button, so a change to one button must keep its three properties in step, for
        /// example F3Text, F3State and TapF3Command.
        /// </summary>
        public static readonly BindableProperty HTextProperty = BindableProperty.Create(nameof(HText), typeof(string), typeof(CardGridTemplate));
        public string HText
        {
            get => (string)GetValue(HTextProperty);
            set => SetValue(HTextProperty, value);
        }

        /// <summary>
        /// F1Text through F5Text follow the same shape, and each one starts null until a caption is
        /// bound.
        /// </summary>
        public static readonly BindableProperty F1TextProperty = BindableProperty.Create(nameof(F1Text), typeof(string), typeof(CardGridTemplate));
        public string F1Text
        {
            get => (string)GetValue(F1TextProperty);
            set => SetValue(F1TextProperty, value);
        }

        public static readonly BindableProperty F2TextProperty = BindableProperty.Create(nameof(F2Text), typeof(string), typeof(CardGridTemplate));
        public string F2Text
        {
            get => (string)GetValue(F2TextProperty);
            set => SetValue(F2TextProperty, value);
        }

        public static readonly BindableProperty F3TextProperty = BindableProperty.Create(nameof(F3Text), typeof(string), typeof(CardGridTemplate));
        public string F3Text
        {
            get => (string)GetValue(F3TextProperty);
            set => SetValue(F3TextProperty, value);
        }

        public static readonly BindableProperty F4TextProperty = BindableProperty.Create(nameof(F4Text), typeof(string), typeof(CardGridTemplate));
        public string F4Text
        {
            get => (string)GetValue(F4TextProperty);
            set => SetValue(F4TextProperty, value);
        }

        public static readonly BindableProperty F5TextProperty = BindableProperty.Create(nameof(F5Text), typeof(string), typeof(CardGridTemplate));
        public string F5Text
        {
            get => (string)GetValue(F5TextProperty);
            set => SetValue(F5TextProperty, value);
        }

        /// <summary>
        /// Every state starts at "D". Traced through GButton: a GButton bound to F3State that gets
        /// "C" looks up GridCButtonBorderColor, GridCButtonBackgroundColor and
        /// GridCButtonTextColor, and a null state there falls back to D. Because of the default, a
        /// card left unset shows all six buttons in D colours.
        /// </summary>
        public static readonly BindableProperty HStateProperty = BindableProperty.Create(nameof(HState), typeof(string), typeof(CardGridTemplate), "D");
        public string HState
        {
            get => (string)GetValue(HStateProperty);
            set => SetValue(HStateProperty, value);
        }

        public static readonly BindableProperty F1StateProperty = BindableProperty.Create(nameof(F1State), typeof(string), typeof(CardGridTemplate), "D");
        public string F1State
        {
            get => (string)GetValue(F1StateProperty);
            set => SetValue(F1StateProperty, value);
        }

        public static readonly BindableProperty F2StateProperty = BindableProperty.Create(nameof(F2State), typeof(string), typeof(CardGridTemplate), "D");
        public string F2State
        {
            get => (string)GetValue(F2StateProperty);
            set => SetValue(F2StateProperty, value);
        }

        public static readonly BindableProperty F3StateProperty = BindableProperty.Create(nameof(F3State), typeof(string), typeof(CardGridTemplate), "D");
        public string F3State
        {
            get => (string)GetValue(F3StateProperty);
            set => SetValue(F3StateProperty, value);
        }

        public static readonly BindableProperty F4StateProperty = BindableProperty.Create(nameof(F4State), typeof(string), typeof(CardGridTemplate), "D");
        public string F4State
        {
            get => (string)GetValue(F4StateProperty);
            set => SetValue(F4StateProperty, value);
        }

        public static readonly BindableProperty F5StateProperty = BindableProperty.Create(nameof(F5State), typeof(string), typeof(CardGridTemplate), "D");
        public string F5State
        {
            get => (string)GetValue(F5StateProperty);
            set => SetValue(F5StateProperty, value);
        }

        /// <summary>
        /// The six commands start null, and a Button whose Command is null raises Clicked but runs
        /// nothing. When a command is bound, its CanExecute also enables or disables the Button
        /// that holds it.
        /// </summary>
        public static readonly BindableProperty TapHCommandProperty = BindableProperty.Create(nameof(TapHCommand), typeof(ICommand), typeof(CardGridTemplate));
        public ICommand TapHCommand
        {
            get => (ICommand)GetValue(TapHCommandProperty);
            set => SetValue(TapHCommandProperty, value);
        }

        public static readonly BindableProperty TapF1CommandProperty = BindableProperty.Create(nameof(TapF1Command), typeof(ICommand), typeof(CardGridTemplate));
        public ICommand TapF1Command
        {
            get => (ICommand)GetValue(TapF1CommandProperty);
            set => SetValue(TapF1CommandProperty, value);
        }

        public static readonly BindableProperty TapF2CommandProperty = BindableProperty.Create(nameof(TapF2Command), typeof(ICommand), typeof(CardGridTemplate));
        public ICommand TapF2Command
        {
            get => (ICommand)GetValue(TapF2CommandProperty);
            set => SetValue(TapF2CommandProperty, value);
        }

        public static readonly BindableProperty TapF3CommandProperty = BindableProperty.Create(nameof(TapF3Command), typeof(ICommand), typeof(CardGridTemplate));
        public ICommand TapF3Command
        {
            get => (ICommand)GetValue(TapF3CommandProperty);
            set => SetValue(TapF3CommandProperty, value);
        }

        public static readonly BindableProperty TapF4CommandProperty = BindableProperty.Create(nameof(TapF4Command), typeof(ICommand), typeof(CardGridTemplate));
        public ICommand TapF4Command
        {
            get => (ICommand)GetValue(TapF4CommandProperty);
            set => SetValue(TapF4CommandProperty, value);
        }

        public static readonly BindableProperty TapF5CommandProperty = BindableProperty.Create(nameof(TapF5Command), typeof(ICommand), typeof(CardGridTemplate));
        public ICommand TapF5Command
        {
            get => (ICommand)GetValue(TapF5CommandProperty);
            set => SetValue(TapF5CommandProperty, value);
        }

        public CardGridTemplate()
        {
            // Creates the named children from the compiled XAML. The properties can be set before
            // or after this call, because bindings read them again whenever they change.
            InitializeComponent();
        }
    }
}
