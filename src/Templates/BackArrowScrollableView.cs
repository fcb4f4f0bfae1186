using FFImageLoading.Svg.Forms;
using Xamarin.Forms;

namespace Japanese.Templates
{
    /// <summary>
    /// The pages pushed onto a tab: Shell's nav bar is hidden and a back row (chevron and
    /// BackPageTitle) above the title pops this page when tapped.
    /// </summary>
    public class BackArrowScrollableView : HeadingScrollableView
    {
        /// <summary>
        /// The name of the page a tap on the back row returns to, shown beside the chevron.
        /// </summary>
        public static readonly BindableProperty BackPageTitleProperty = BindableProperty.Create(nameof(BackPageTitle), typeof(string), typeof(BackArrowScrollableView), default(string));
        public string BackPageTitle
        {
            get => (string)GetValue(BackPageTitleProperty);
            set => SetValue(BackPageTitleProperty, value);
        }

        public BackArrowScrollableView()
        {
            Shell.SetNavBarIsVisible(this, false);

            var chevron = new SvgCachedImage { VerticalOptions = LayoutOptions.Center };
            chevron.SetDynamicResource(SvgCachedImage.SourceProperty, "BackIcon");
            chevron.SetDynamicResource(WidthRequestProperty, "BackArrowFontSize");
            chevron.SetDynamicResource(HeightRequestProperty, "BackArrowFontSize");

            var backTitle = new Label { VerticalOptions = LayoutOptions.Center };
            backTitle.SetDynamicResource(Label.FontFamilyProperty, "DefaultFont");
            backTitle.SetDynamicResource(Label.FontSizeProperty, "LabelTextFontSize");
            backTitle.SetDynamicResource(Label.TextColorProperty, "LabelLinkColor");
            backTitle.SetBinding(Label.TextProperty, new Binding(nameof(BackPageTitle), source: this));

            var backRow = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0, HorizontalOptions = LayoutOptions.Start };
            backRow.SetDynamicResource(View.MarginProperty, "BackMargin");
            backRow.Children.Add(chevron);
            backRow.Children.Add(backTitle);
            // Pages are pushed by Shell routes, so the current Shell section's stack is popped.
            backRow.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(async () => await Shell.Current.Navigation.PopAsync()) });
            Column.Children.Insert(0, backRow);
        }
    }
}
