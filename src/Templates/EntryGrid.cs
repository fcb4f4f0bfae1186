/*
 * Builds a two-row Grid in code: row 0 holds a header label bound to Header, and row 1 holds an
 * input view bound two-way to EntryText. SetInput swaps the input view, and the Alignment callback
 * uses it to replace the Entry with an Editor.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    /// <summary>
    /// A header over an input box. Alignment "Start" makes the box a multi-line Editor whose text
    /// starts at the top (the feedback message); any other value keeps a one-line Entry.
    /// </summary>
    public class EntryGrid : Grid
    {
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(string), typeof(EntryGrid));

        /// <summary>
        /// TwoWay by default, so typed text flows back to a bound view model without setting Mode
        /// in the binding.
        /// </summary>
        public static readonly BindableProperty EntryTextProperty =
            BindableProperty.Create(nameof(EntryText), typeof(string), typeof(EntryGrid), defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty AlignmentProperty =
            BindableProperty.Create(nameof(Alignment), typeof(string), typeof(EntryGrid), "Center", propertyChanged: HandleAlignmentPropertyChanged);

        /// <summary>
        /// The current input view, kept so that SetInput can remove it before adding a replacement.
        /// </summary>
        private InputView _input;

        public EntryGrid()
        {
            RowSpacing = 0;
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // Auto sizes row 0 to the header, and Star gives the input the remaining height.
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            var header = new HeaderTemplate();
            header.SetBinding(Label.TextProperty, new Binding(nameof(Header), source: this));
            Children.Add(header, 0, 0);
            SetInput(new Entry { VerticalTextAlignment = TextAlignment.Center });
        }

        public string Header
        {
            get => (string)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public string EntryText
        {
            get => (string)GetValue(EntryTextProperty);
            set => SetValue(EntryTextProperty, value);
        }

        public string Alignment
        {
            get => (string)GetValue(AlignmentProperty);
            set => SetValue(AlignmentProperty, value);
        }

        private static void HandleAlignmentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = (EntryGrid)bindable;
            // Only a change to "Start" swaps the input; any other new value does nothing, so once
            // the Editor is in place it stays. The default "Center" never fires this callback, so
            // the constructor creates the Entry itself.
            if ((string)newValue == "Start")
            {
                grid.SetInput(new Editor());
            }
        }

        private void SetInput(InputView input)
        {
            if (_input != null)
            {
                Children.Remove(_input);
            }

            _input = input;
            input.SetDynamicResource(BackgroundColorProperty, "EntryBackgroundColor");
            input.SetDynamicResource(InputView.TextColorProperty, "LabelTextColor");
            input.SetDynamicResource(MarginProperty, "InfoGridMargin");
            // The new input binds to this grid's EntryText, so text already typed survives a swap
            // from Entry to Editor.
            input.SetBinding(InputView.TextProperty, new Binding(nameof(EntryText), BindingMode.TwoWay, source: this));
            Children.Add(input, 0, 1);
        }
    }
}
