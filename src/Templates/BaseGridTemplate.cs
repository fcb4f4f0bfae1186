/*
 * Holds the bindable state shared by the row templates: the texts, six column cells, a button
 * State that starts at "D", three flags, four commands and two command parameters. All of them
 * live in the Xamarin.Forms BindableProperty store, so XAML bindings can set them. Subclasses
 * inherit every property because each one is registered with BaseGridTemplate as its owner.
 * IsDisabled is the only property here with a change callback, which passes each change on to the
 * IsDisabledChanged event. The constructor only sets the stack spacing to zero.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Japanese.Templates
{
    /// <summary>
    /// The base of the grid rows: a StackLayout without spacing, so a subclass's XAML lists its
    /// LineTemplate and Grid as children. It holds the values and commands the rows bind to; the
    /// subclasses decide which of them are shown or run.
    /// </summary>
    public class BaseGridTemplate : StackLayout
    {
        /// <summary>
        /// Each property uses one pattern: a static BindableProperty registered under the wrapper's
        /// name, plus a CLR wrapper that only calls GetValue or SetValue. Bindings and XAML call
        /// SetValue directly and skip the wrapper, so code added to a setter would not run for
        /// bound values. Logic like that belongs in a propertyChanged callback, as IsDisabled
        /// shows.
        /// </summary>
        public static readonly BindableProperty Text1Property = BindableProperty.Create(nameof(Text1), typeof(string), typeof(BaseGridTemplate), default(string));
        public string Text1
        {
            get => (string)GetValue(Text1Property);
            set => SetValue(Text1Property, value);
        }

        public static readonly BindableProperty Text2Property = BindableProperty.Create(nameof(Text2), typeof(string), typeof(BaseGridTemplate), default(string));
        public string Text2
        {
            get => (string)GetValue(Text2Property);
            set => SetValue(Text2Property, value);
        }

        public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(string), typeof(BaseGridTemplate), default(string));
        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        /// <summary>
        /// "D", "C" or "E", handed on to a GButton's State.
        /// </summary>
        public static readonly BindableProperty StateProperty = BindableProperty.Create(nameof(State), typeof(string), typeof(BaseGridTemplate), "D");
        /// <summary>
        /// Any string is stored without a check, and "D" is returned until something sets the
        /// property.
        /// </summary>
        public string State
        {
            get => (string)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        /// <summary>
        /// Column0 through Column5 are the cells of the table rows (ViewGridTemplate, QuizGridTemplate).
        /// </summary>
        public static readonly BindableProperty Column0Property = BindableProperty.Create(nameof(Column0), typeof(string), typeof(BaseGridTemplate), default(string));
        /// <summary>
        /// The six column strings start null, so a cell that nothing binds shows no text.
        /// </summary>
        public string Column0
        {
            get => (string)GetValue(Column0Property);
            set => SetValue(Column0Property, value);
        }

        public static readonly BindableProperty Column1Property = BindableProperty.Create(nameof(Column1), typeof(string), typeof(BaseGridTemplate), default(string));
        public string Column1
        {
            get => (string)GetValue(Column1Property);
            set => SetValue(Column1Property, value);
        }

        public static readonly BindableProperty Column2Property = BindableProperty.Create(nameof(Column2), typeof(string), typeof(BaseGridTemplate), default(string));
        public string Column2
        {
            get => (string)GetValue(Column2Property);
            set => SetValue(Column2Property, value);
        }

        public static readonly BindableProperty Column3Property = BindableProperty.Create(nameof(Column3), typeof(string), typeof(BaseGridTemplate), default(string));
        public string Column3
        {
            get => (string)GetValue(Column3Property);
            set => SetValue(Column3Property, value);
        }

        public static readonly BindableProperty Column4Property = BindableProperty.Create(nameof(Column4), typeof(string), typeof(BaseGridTemplate), default(string));
        public string Column4
        {
            get => (string)GetValue(Column4Property);
            set => SetValue(Column4Property, value);
        }

        public static readonly BindableProperty Column5Property = BindableProperty.Create(nameof(Column5), typeof(string), typeof(BaseGridTemplate), default(string));
        public string Column5
        {
            get => (string)GetValue(Column5Property);
            set => SetValue(Column5Property, value);
        }

        /// <summary>
        /// The id of the item the row shows. Nothing on screen reads it.
        /// </summary>
        public static readonly BindableProperty RowIdProperty = BindableProperty.Create(nameof(RowId), typeof(string), typeof(BaseGridTemplate), default(string));
        public string RowId
        {
            get => (string)GetValue(RowIdProperty);
            set => SetValue(RowIdProperty, value);
        }

        /// <summary>
        /// Callers set it to true on rows that draw their own line; nothing on screen reads it.
        /// </summary>
        public static readonly BindableProperty SeparatorProperty = BindableProperty.Create(nameof(Separator), typeof(bool), typeof(BaseGridTemplate), false);
        public bool Separator
        {
            get => (bool)GetValue(SeparatorProperty);
            set => SetValue(SeparatorProperty, value);
        }

        /// <summary>
        /// Defaults to true, so the property reads as visible unless a binding sets it to false.
        /// LabelVisible below works the same way.
        /// </summary>
        public static readonly BindableProperty ButtonVisibleProperty = BindableProperty.Create(nameof(ButtonVisible), typeof(bool), typeof(BaseGridTemplate), true);
        public bool ButtonVisible
        {
            get => (bool)GetValue(ButtonVisibleProperty);
            set => SetValue(ButtonVisibleProperty, value);
        }

        public static readonly BindableProperty LabelVisibleProperty = BindableProperty.Create(nameof(LabelVisible), typeof(bool), typeof(BaseGridTemplate), true);
        public bool LabelVisible
        {
            get => (bool)GetValue(LabelVisibleProperty);
            set => SetValue(LabelVisibleProperty, value);
        }

        /// <summary>
        /// All four command properties start null. A Button whose Command is null still raises
        /// Clicked but runs no command.
        /// </summary>
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(BaseGridTemplate), default(ICommand));
        public ICommand TapCommand
        {
            get => (ICommand)GetValue(TapCommandProperty);
            set => SetValue(TapCommandProperty, value);
        }

        public static readonly BindableProperty Tap2CommandProperty = BindableProperty.Create(nameof(Tap2Command), typeof(ICommand), typeof(BaseGridTemplate), default(ICommand));
        public ICommand Tap2Command
        {
            get => (ICommand)GetValue(Tap2CommandProperty);
            set => SetValue(Tap2CommandProperty, value);
        }

        /// <summary>
        /// The view models hand an IAsyncCommand here; the rows run it with TapCommandParam.
        /// </summary>
        public static readonly BindableProperty OpenPageAsyncCmdProperty = BindableProperty.Create(nameof(OpenPageAsyncCmd), typeof(ICommand), typeof(BaseGridTemplate), default(ICommand));
        /// <summary>
        /// The property is typed as ICommand, so any command type can be bound, and nothing in this
        /// class awaits it.
        /// </summary>
        public ICommand OpenPageAsyncCmd
        {
            get => (ICommand)GetValue(OpenPageAsyncCmdProperty);
            set => SetValue(OpenPageAsyncCmdProperty, value);
        }

        public static readonly BindableProperty AsyncBtnCmdProperty = BindableProperty.Create(nameof(AsyncBtnCmd), typeof(ICommand), typeof(BaseGridTemplate), default(ICommand));
        public ICommand AsyncBtnCmd
        {
            get => (ICommand)GetValue(AsyncBtnCmdProperty);
            set => SetValue(AsyncBtnCmdProperty, value);
        }

        /// <summary>
        /// Typed as object so any item can be handed to the command unchanged; it starts null.
        /// </summary>
        public static readonly BindableProperty TapCommandParamProperty = BindableProperty.Create(nameof(TapCommandParam), typeof(object), typeof(BaseGridTemplate), default(object));
        public object TapCommandParam
        {
            get => GetValue(TapCommandParamProperty);
            set => SetValue(TapCommandParamProperty, value);
        }

        public static readonly BindableProperty Tap2CommandParamProperty = BindableProperty.Create(nameof(Tap2CommandParam), typeof(object), typeof(BaseGridTemplate), default(object));
        public object Tap2CommandParam
        {
            get => GetValue(Tap2CommandParamProperty);
            set => SetValue(Tap2CommandParamProperty, value);
        }

        /// <summary>
        /// Only raises IsDisabledChanged; each subclass decides what a disabled row looks like.
        /// </summary>
        public static readonly BindableProperty IsDisabledProperty = BindableProperty.Create(nameof(IsDisabled), typeof(bool), typeof(BaseGridTemplate), false, propertyChanged: IsDisabledPropertyChanged);
        public bool IsDisabled
        {
            get => (bool)GetValue(IsDisabledProperty);
            set => SetValue(IsDisabledProperty, value);
        }

        /// <summary>
        /// The event passes no arguments, so a handler reads IsDisabled itself. It is raised only
        /// from the property callback, and Xamarin.Forms calls that only when the stored value
        /// changes. Setting false on a new row, where false is the default, raises nothing; setting
        /// true and then false raises it twice. A handler added after a change gets no call for
        /// that change.
        /// </summary>
        public event Action IsDisabledChanged;

        /// <summary>
        /// The cast holds because the property is registered on BaseGridTemplate. The
        /// null-conditional invoke makes a change with no subscribers do nothing.
        /// </summary>
        private static void IsDisabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((BaseGridTemplate)bindable).IsDisabledChanged?.Invoke();
        }

        public BaseGridTemplate()
        {
            // StackLayout's default spacing is 6; zero lets the children a subclass adds sit flush
            // against each other.
            Spacing = 0;
        }
    }
}
