/*
 * Lays out a term and its description side by side in a grid whose columns split the width one to
 * three, with margin and column spacing taken from dynamic resources. Both labels are bound to
 * this grid's own Text1 and Text2 properties, so setting either one updates the matching label.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    /// <summary>
    /// A term (Text1) in a narrow left column and its description (Text2) beside it.
    /// </summary>
    public class InfoGrid : Grid
    {
        public static readonly BindableProperty Text1Property =
            BindableProperty.Create(nameof(Text1), typeof(string), typeof(InfoGrid));

        public static readonly BindableProperty Text2Property =
            BindableProperty.Create(nameof(Text2), typeof(string), typeof(InfoGrid));

        public InfoGrid() : this(new InfoLabel())
        {
        }

        /// <summary>
        /// Subclasses pass the label that shows Text1.
        /// </summary>
        protected InfoGrid(Label term)
        {
            SetDynamicResource(MarginProperty, "InfoGridMargin");
            SetDynamicResource(ColumnSpacingProperty, "TemplateColumnSpacing");
            // With star widths 1 and 3, a row that has 320 units left after spacing gives the term
            // a quarter (80) and the description 240.
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            // The binding source is this grid, so the labels ignore the BindingContext.
            term.SetBinding(Label.TextProperty, new Binding(nameof(Text1), source: this));
            var description = new InfoLabel();
            description.SetBinding(Label.TextProperty, new Binding(nameof(Text2), source: this));
            Children.Add(term, 0, 0);
            Children.Add(description, 1, 0);
        }

        public string Text1
        {
            get => (string)GetValue(Text1Property);
            set => SetValue(Text1Property, value);
        }

        public string Text2
        {
            get => (string)GetValue(Text2Property);
            set => SetValue(Text2Property, value);
        }
    }
}
