using Xamarin.Forms;

namespace Japanese.Templates
{
    /// <summary>
    /// A page with its title over the page's own content (InnerContent). The base of DeckTabPage;
    /// HeadingScrollableView puts the content in a ScrollView.
    /// </summary>
    public class HeadingView : ContentPage
    {
        public static readonly BindableProperty PageTitleProperty = BindableProperty.Create(nameof(PageTitle), typeof(string), typeof(HeadingView), default(string));
        public string PageTitle
        {
            get => (string)GetValue(PageTitleProperty);
            set => SetValue(PageTitleProperty, value);
        }

        /// <summary>
        /// DeckTabPage binds it to hide the title while a card is shown.
        /// </summary>
        public static readonly BindableProperty PageTitleVisibleProperty = BindableProperty.Create(nameof(PageTitleVisible), typeof(bool), typeof(HeadingView), true);
        public bool PageTitleVisible
        {
            get => (bool)GetValue(PageTitleVisibleProperty);
            set => SetValue(PageTitleVisibleProperty, value);
        }

        public static readonly BindableProperty InnerContentProperty = BindableProperty.Create(nameof(InnerContent), typeof(View), typeof(HeadingView), default(View), propertyChanged: InnerContentPropertyChanged);
        public View InnerContent
        {
            get => (View)GetValue(InnerContentProperty);
            set => SetValue(InnerContentProperty, value);
        }

        /// <summary>
        /// The page's column: the title first; BackArrowScrollableView puts its back row above it.
        /// </summary>
        protected readonly StackLayout Column;
        private readonly ContentView _inner;

        public HeadingView() : this(false)
        {
        }

        protected HeadingView(bool scrollable)
        {
            var title = new Label { FontAttributes = FontAttributes.Bold };
            title.SetDynamicResource(Label.FontFamilyProperty, "DefaultFont");
            title.SetDynamicResource(Label.FontSizeProperty, "PageTitleFontSize");
            title.SetDynamicResource(Label.TextColorProperty, "PageTitleTextColor");
            title.SetDynamicResource(View.MarginProperty, "PageMarginNew");
            // Bound to the page itself, so a title set from code after construction shows too.
            title.SetBinding(Label.TextProperty, new Binding(nameof(PageTitle), source: this));
            title.SetBinding(IsVisibleProperty, new Binding(nameof(PageTitleVisible), source: this));

            _inner = new ContentView { VerticalOptions = LayoutOptions.FillAndExpand };
            Column = new StackLayout { Spacing = 0 };
            Column.Children.Add(title);
            Column.Children.Add(scrollable ? new ScrollView { Content = _inner, VerticalOptions = LayoutOptions.FillAndExpand } : (View)_inner);
            Content = Column;
        }

        private static void InnerContentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((HeadingView)bindable)._inner.Content = (View)newValue;
        }
    }
}
