/*
 * Shows Text after a bullet glyph in a two-column grid: the bullet column sizes to the glyph, and
 * the text column takes the remaining width.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    /// <summary>
    /// One bullet point: a bullet, then Text.
    /// </summary>
    public class InfoBullet : Grid
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(InfoBullet));

        public InfoBullet()
        {
            SetDynamicResource(MarginProperty, "InfoBulletMargin");
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var text = new InfoLabel();
            // The label is bound to this grid, not to the BindingContext, so setting Text on the
            // bullet updates the label.
            text.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            Children.Add(new InfoLabel { Text = "\u2022" }, 0, 0);
            Children.Add(text, 1, 0);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
