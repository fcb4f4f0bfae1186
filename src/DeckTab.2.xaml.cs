/*
 * Builds the deck page in code: a card view plus start and empty-state panels, each shown through
 * bound visibility flags.
 */
using Xamarin.Forms;
using Japanese.Templates;
using Japanese.Views.CardsTab.Xaml;

namespace Japanese
{
    public partial class DeckTabPage : HeadingView
    {
        /// <summary>
        /// Word-type label cell at row 1, column 1 of the word grid.
        /// </summary>
        private Grid type;
        private Grid fourRowsPlus;
        private Grid fourRows;

        private void InitializeComponent()
        {
            InfoLabel CreateInfoLabel(int column, int row, string visible, LayoutOptions horizontal)
            {
                var label = new InfoLabel { HorizontalOptions = horizontal };
                Grid.SetColumn(label, column);
                Grid.SetRow(label, row);
                label.SetBinding(IsVisibleProperty, visible);
                return label;
            }

            WordLabel CreateDetailLabel(int row, string fontSize, string text, string textColor)
            {
                var label = new WordLabel();
                label.SetBinding(Label.FontSizeProperty, fontSize);
                Grid.SetRow(label, row);
                label.SetBinding(Label.TextProperty, text);
                label.SetBinding(Label.TextColorProperty, textColor);
                label.SetBinding(OpacityProperty, "DetailOpacity");
                return label;
            }

            WordLabel CreateSpacerLabel(int row, string fontSize)
            {
                var label = new WordLabel();
                label.SetBinding(Label.FontSizeProperty, fontSize);
                Grid.SetRow(label, row);
                label.Text = " ";
                return label;
            }

            Grid CreateWordGrid(string visible, string height, int rowCount)
            {
                var grid = new Grid();
                grid.SetBinding(IsVisibleProperty, visible);
                grid.SetBinding(HeightProperty, height);
                grid.VerticalOptions = LayoutOptions.Center;
                grid.RowSpacing = 0;
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, "WordGridClickedCmd");
                grid.GestureRecognizers.Add(tap);
                for (int i = 0; i < rowCount; i++)
                    grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                return grid;
            }

            GridFEFE CreateIconButton(int row, int column, string visible, string command, string icon)
            {
                var button = new GridFEFE();
                Grid.SetRow(button, row);
                Grid.SetColumn(button, column);
                button.SetBinding(IsVisibleProperty, visible);
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, command);
                button.GestureRecognizers.Add(tap);
                button.Children.Add(new WordIconLabel { Text = icon });
                return button;
            }

            HeaderTemplate CreateHeader(string text)
            {
                var header = new HeaderTemplate();
                header.SetBinding(Label.TextProperty, text);
                return header;
            }

            InfoTemplate CreateInfo(string text)
            {
                var info = new InfoTemplate();
                info.SetBinding(Label.TextProperty, text);
                return info;
            }

            PageTitle = "Deck";
            this.SetBinding(PageTitleVisibleProperty, "PageTitleVisible");
            SetDynamicResource(BackgroundColorProperty, "PageBackgroundColor");
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);

            var content = new Stack();

            // Card view
            var wordView = new StackFE();
            wordView.SetBinding(IsVisibleProperty, "WordViewVisible");

            var infoFrame = new FrameBorder();
            infoFrame.SetBinding(IsVisibleProperty, "InfoVisible");
            var infoStack = new Stack();
            infoStack.SetDynamicResource(View.MarginProperty, "CardInfoMargin");

            var infoGrid = new Grid
            {
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                ColumnSpacing = 5,
                RowSpacing = 4,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });

            var dif1 = CreateInfoLabel(0, 0, "DifVisible", LayoutOptions.Start);
            dif1.SetBinding(Label.TextProperty, "Dif1Info");
            infoGrid.Children.Add(dif1);

            var dif2 = CreateInfoLabel(1, 0, "DifVisible", LayoutOptions.StartAndExpand);
            dif2.SetBinding(Label.TextProperty, "Dif2Info");
            infoGrid.Children.Add(dif2);

            var tif1 = CreateInfoLabel(2, 0, "TifVisible", LayoutOptions.EndAndExpand);
            tif1.SetBinding(Label.TextProperty, "Tif1Info");
            tif1.HorizontalTextAlignment = TextAlignment.End;
            infoGrid.Children.Add(tif1);

            var tif2 = CreateInfoLabel(3, 0, "TifVisible", LayoutOptions.End);
            tif2.SetBinding(Label.TextProperty, "Tif2Info");
            tif2.HorizontalTextAlignment = TextAlignment.End;
            infoGrid.Children.Add(tif2);

            var cardCaption = CreateInfoLabel(0, 1, "Cif1Visible", LayoutOptions.Start);
            cardCaption.Text = "Card:";
            infoGrid.Children.Add(cardCaption);

            var cardInfo = CreateInfoLabel(1, 1, "Cif1Visible", LayoutOptions.StartAndExpand);
            cardInfo.SetBinding(Label.TextProperty, "Cif1Info");
            infoGrid.Children.Add(cardInfo);

            var cardIdCaption = CreateInfoLabel(2, 1, "CidVisible", LayoutOptions.EndAndExpand);
            cardIdCaption.Text = "Card Id:";
            cardIdCaption.VerticalOptions = LayoutOptions.End;
            infoGrid.Children.Add(cardIdCaption);

            var cardIdInfo = CreateInfoLabel(3, 1, "CidVisible", LayoutOptions.End);
            cardIdInfo.SetBinding(Label.TextProperty, "CidInfo");
            cardIdInfo.VerticalOptions = LayoutOptions.End;
            infoGrid.Children.Add(cardIdInfo);

            var pointsCaption = CreateInfoLabel(0, 2, "Cif2aVisible", LayoutOptions.Start);
            pointsCaption.Text = "Points:";
            pointsCaption.HorizontalTextAlignment = TextAlignment.Start;
            infoGrid.Children.Add(pointsCaption);

            var pointsInfo = CreateInfoLabel(1, 2, "Cif2aVisible", LayoutOptions.Start);
            pointsInfo.SetBinding(Label.TextProperty, "Cif2aInfo");
            pointsInfo.HorizontalTextAlignment = TextAlignment.Start;
            infoGrid.Children.Add(pointsInfo);

            var passCaption = CreateInfoLabel(0, 2, "Cif2bVisible", LayoutOptions.Start);
            passCaption.Text = "Pass:";
            passCaption.HorizontalTextAlignment = TextAlignment.Start;
            infoGrid.Children.Add(passCaption);

            var passInfo = CreateInfoLabel(1, 2, "Cif2bVisible", LayoutOptions.Start);
            passInfo.SetBinding(Label.TextProperty, "Cif2bInfo");
            passInfo.HorizontalTextAlignment = TextAlignment.Start;
            infoGrid.Children.Add(passInfo);

            infoStack.Children.Add(infoGrid);
            infoFrame.Content = infoStack;
            wordView.Children.Add(infoFrame);

            var cardGrid = new Grid { RowSpacing = 0, VerticalOptions = LayoutOptions.FillAndExpand };
            cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(75, GridUnitType.Star) });
            cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });

            var wordArea = new GridFEFE { Margin = new Thickness(0, 0, 0, 15) };
            Grid.SetRow(wordArea, 0);
            wordArea.SetBinding(Grid.RowSpanProperty, new Binding("LearnViewVisible",
                converter: (IValueConverter)Application.Current.Resources["BoolToIntRowSpanConverter"]));

            var wordFrame = new WordFrame { Padding = new Thickness(0) };
            var wordGrid = new Grid { RowSpacing = 0, ColumnSpacing = 5 };
            wordGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            wordGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
            wordGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            wordGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
            wordGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            wordGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
            wordGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            wordGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });

            type = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
            Grid.SetRow(type, 1);
            Grid.SetColumn(type, 1);
            var wordType = new WordTypeLabel { HorizontalOptions = LayoutOptions.End };
            wordType.SetBinding(Label.TextProperty, "WordType");
            type.Children.Add(wordType);
            wordGrid.Children.Add(type);

            var typeSpacer = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
            Grid.SetRow(typeSpacer, 3);
            Grid.SetColumn(typeSpacer, 1);
            typeSpacer.Children.Add(new WordTypeLabel { Text = " ", HorizontalOptions = LayoutOptions.End });
            wordGrid.Children.Add(typeSpacer);

            var detailArea = new Grid();
            detailArea.SetBinding(HeightProperty, "FHeight");
            detailArea.VerticalOptions = LayoutOptions.FillAndExpand;
            Grid.SetRow(detailArea, 2);
            Grid.SetColumn(detailArea, 1);

            fourRowsPlus = CreateWordGrid("FourRowsPlus", "FourRowsPlusHeight", 6);
            fourRowsPlus.Children.Add(CreateDetailLabel(0, "Detail0FontSize", "Detail0", "PhraseTextColor"));
            fourRowsPlus.Children.Add(CreateDetailLabel(1, "Detail1FontSize", "Detail1", "PhraseTextColor"));
            fourRowsPlus.Children.Add(CreateSpacerLabel(2, "DetailXFontSize"));
            fourRowsPlus.Children.Add(CreateDetailLabel(3, "Detail2FontSize", "Detail2", "MeaningTextColor"));
            fourRowsPlus.Children.Add(CreateSpacerLabel(4, "DetailYFontSize"));
            fourRowsPlus.Children.Add(CreateDetailLabel(5, "Detail3FontSize", "Detail3", "MeaningTextColor"));
            detailArea.Children.Add(fourRowsPlus);

            fourRows = CreateWordGrid("FourRows", "FourRowsHeight", 7);
            fourRows.Children.Add(CreateDetailLabel(0, "Detail0FontSize", "Detail0", "PhraseTextColor"));
            fourRows.Children.Add(CreateSpacerLabel(1, "DetailXFontSize"));
            fourRows.Children.Add(CreateDetailLabel(2, "Detail1FontSize", "Detail1", "MeaningTextColor"));
            fourRows.Children.Add(CreateSpacerLabel(3, "DetailYFontSize"));
            fourRows.Children.Add(CreateDetailLabel(4, "Detail2FontSize", "Detail2", "MeaningTextColor"));
            fourRows.Children.Add(CreateSpacerLabel(5, "DetailZFontSize"));
            fourRows.Children.Add(CreateDetailLabel(6, "Detail3FontSize", "Detail3", "MeaningTextColor"));
            detailArea.Children.Add(fourRows);

            var threeRowsPlus = CreateWordGrid("ThreeRowsPlus", "ThreeRowsPlusHeight", 4);
            threeRowsPlus.Children.Add(CreateDetailLabel(0, "Detail0FontSize", "Detail0", "PhraseTextColor"));
            threeRowsPlus.Children.Add(CreateDetailLabel(1, "Detail1FontSize", "Detail1", "PhraseTextColor"));
            threeRowsPlus.Children.Add(CreateSpacerLabel(2, "DetailYFontSize"));
            threeRowsPlus.Children.Add(CreateDetailLabel(3, "Detail2FontSize", "Detail2", "MeaningTextColor"));
            detailArea.Children.Add(threeRowsPlus);

            var threeRows = CreateWordGrid("ThreeRows", "ThreeRowsHeight", 5);
            threeRows.Children.Add(CreateDetailLabel(0, "Detail0FontSize", "Detail0", "PhraseTextColor"));
            threeRows.Children.Add(CreateSpacerLabel(1, "DetailXFontSize"));
            threeRows.Children.Add(CreateDetailLabel(2, "Detail1FontSize", "Detail1", "MeaningTextColor"));
            threeRows.Children.Add(CreateSpacerLabel(3, "DetailYFontSize"));
            threeRows.Children.Add(CreateDetailLabel(4, "Detail2FontSize", "Detail2", "MeaningTextColor"));
            detailArea.Children.Add(threeRows);

            var twoRows = CreateWordGrid("TwoRows", "TwoRowsHeight", 3);
            twoRows.Children.Add(CreateDetailLabel(0, "Detail0FontSize", "Detail0", "PhraseTextColor"));
            twoRows.Children.Add(CreateSpacerLabel(1, "DetailXFontSize"));
            twoRows.Children.Add(CreateDetailLabel(2, "Detail1FontSize", "Detail1", "MeaningTextColor"));
            detailArea.Children.Add(twoRows);

            wordGrid.Children.Add(detailArea);

            wordGrid.Children.Add(CreateIconButton(2, 0, "PrevButtonVisible", "PrevBtnCmd", "\uF053"));
            wordGrid.Children.Add(CreateIconButton(0, 1, "LastButtonVisible", "LastBtnCmd", "\uF077"));
            wordGrid.Children.Add(CreateIconButton(2, 2, "NextButtonVisible", "NextBtnCmd", "\uF054"));
            wordGrid.Children.Add(CreateIconButton(4, 0, "StopButtonVisible", "StopBtnCmd", "\uF04D"));
            wordGrid.Children.Add(CreateIconButton(4, 1, "FirstButtonVisible", "FirstBtnCmd", "\uF078"));
            wordGrid.Children.Add(CreateIconButton(4, 2, "PauseButtonVisible", "PauseBtnCmd", "\uF04C"));
            wordGrid.Children.Add(CreateIconButton(4, 2, "PlayButtonVisible", "PlayBtnCmd", "\uF04B"));

            wordFrame.Content = wordGrid;
            wordArea.Children.Add(wordFrame);
            cardGrid.Children.Add(wordArea);

            var hiddenArea = new GridFEFE { IsVisible = false };
            Grid.SetRow(hiddenArea, 1);
            hiddenArea.Children.Add(new BoxView { VerticalOptions = LayoutOptions.FillAndExpand });
            cardGrid.Children.Add(hiddenArea);

            var practiceArea = new GridFEFE { Margin = new Thickness(0, -15, 0, 0) };
            Grid.SetRow(practiceArea, 1);
            practiceArea.SetBinding(IsVisibleProperty, "PracticeViewVisible");
            var practiceButtons = new CardPracticeButtons();
            practiceButtons.SetBinding(IsVisibleProperty, "PracticePointsBtnsVisible");
            practiceArea.Children.Add(practiceButtons);
            cardGrid.Children.Add(practiceArea);

            var quizArea = new GridFEFE { Margin = new Thickness(0, -15, 0, 0) };
            Grid.SetRow(quizArea, 1);
            quizArea.SetBinding(IsVisibleProperty, "QuizViewVisible");
            var quizButtons = new CardQuizButtons();
            quizButtons.SetBinding(IsVisibleProperty, "QuizBtnsVisible");
            quizArea.Children.Add(quizButtons);
            cardGrid.Children.Add(quizArea);

            wordView.Children.Add(cardGrid);
            content.Children.Add(wordView);

            // Learn start view
            var learnStartView = new StackFE();
            learnStartView.SetBinding(IsVisibleProperty, "LearnStartViewVisible");
            var learnStartFrame = new FrameBorder();
            var learnStartStack = new Stack();
            learnStartStack.Children.Add(CreateHeader("Msg1"));
            learnStartStack.Children.Add(new LineTemplate());
            learnStartStack.Children.Add(CreateInfo("Msg2"));
            var startLearnButton = new GBWButton();
            startLearnButton.SetBinding(Button.CommandProperty, "StartLearnCmd");
            startLearnButton.SetBinding(Button.TextProperty, "Btn1Text");
            learnStartStack.Children.Add(startLearnButton);
            learnStartFrame.Content = learnStartStack;
            learnStartView.Children.Add(learnStartFrame);
            content.Children.Add(learnStartView);

            // Practice start view
            var practiceStartView = new StackFE();
            practiceStartView.SetBinding(IsVisibleProperty, "PracticeStartViewVisible");
            var practiceStartFrame = new FrameBorder();
            var practiceStartStack = new Stack();
            practiceStartStack.Children.Add(CreateHeader("Msg1"));
            practiceStartStack.Children.Add(new LineTemplate());
            practiceStartStack.Children.Add(CreateInfo("Msg2"));
            var reduceByOneButton = new GBWButton();
            reduceByOneButton.SetBinding(Button.CommandProperty, "ReducePointsByOneCmd");
            reduceByOneButton.SetBinding(IsVisibleProperty, "PracticeStartPtsVisible");
            reduceByOneButton.Text = "Deduct one point from every card";
            practiceStartStack.Children.Add(reduceByOneButton);
            var reduceToZeroButton = new GBWButton();
            reduceToZeroButton.SetBinding(Button.CommandProperty, "ReducePointsToZeroCmd");
            reduceToZeroButton.SetBinding(IsVisibleProperty, "PracticeStartPtsVisible");
            reduceToZeroButton.Text = "Set points to zero for every card";
            practiceStartStack.Children.Add(reduceToZeroButton);
            var startPracticeButton = new GBWButton();
            startPracticeButton.SetBinding(Button.CommandProperty, "StartPracticeCmd");
            startPracticeButton.SetBinding(IsVisibleProperty, "PracticeStartBtnVisible");
            startPracticeButton.SetBinding(Button.TextProperty, "Btn1Text");
            practiceStartStack.Children.Add(startPracticeButton);
            practiceStartFrame.Content = practiceStartStack;
            practiceStartView.Children.Add(practiceStartFrame);
            content.Children.Add(practiceStartView);

            // Quiz start view
            var quizStartView = new StackFE();
            quizStartView.SetBinding(IsVisibleProperty, "QuizStartViewVisible");
            var quizStartFrame = new FrameBorder();
            var quizStartStack = new Stack();
            quizStartStack.Children.Add(CreateHeader("Msg1"));
            quizStartStack.Children.Add(new LineTemplate());
            quizStartStack.Children.Add(CreateInfo("Msg2"));
            var startQuizButton = new GBWButton();
            startQuizButton.SetBinding(Button.CommandProperty, "StartQuizCmd");
            startQuizButton.SetBinding(Button.TextProperty, "Btn1Text");
            quizStartStack.Children.Add(startQuizButton);
            quizStartFrame.Content = quizStartStack;
            quizStartView.Children.Add(quizStartFrame);

            var quizResultsFrame = new FrameBorder();
            quizResultsFrame.SetBinding(IsVisibleProperty, "QuizResultsVisible");
            var quizResultsStack = new Stack();
            quizResultsStack.Children.Add(CreateHeader("QHeader"));
            quizResultsStack.Children.Add(new LineTemplate());
            quizResultsStack.Children.Add(new QuizGridHeaderTemplate());
            var historyStack = new Stack();
            historyStack.SetBinding(BindableLayout.ItemsSourceProperty, "QuizHistoryList");
            BindableLayout.SetItemTemplate(historyStack, CreateQuizResultTemplate());
            quizResultsStack.Children.Add(historyStack);
            quizResultsStack.Children.Add(new InfoTemplate { Text = "This table shows date, quiz number, source, cards ticked, cards viewed and the % of cards marked corrrect." });
            quizResultsFrame.Content = quizResultsStack;
            quizStartView.Children.Add(quizResultsFrame);
            content.Children.Add(quizStartView);

            // No cards view
            var noCardsView = new StackFE();
            noCardsView.SetBinding(IsVisibleProperty, "NoCardsVisible");
            var noCardsMessage = new MessageGridTemplate();
            noCardsMessage.SetBinding(BaseGridTemplate.Text1Property, "Msg1");
            noCardsMessage.SetBinding(BaseGridTemplate.Text2Property, "Msg2");
            noCardsView.Children.Add(noCardsMessage);
            noCardsView.Children.Add(new StackSE());
            content.Children.Add(noCardsView);

            // No viewable cards view
            var noViewableView = new StackFE();
            noViewableView.SetBinding(IsVisibleProperty, "NoViewableVisible");
            var noViewableFrame = new FrameBorder();
            var noViewableStack = new Stack();
            noViewableStack.Children.Add(CreateHeader("Msg1"));
            noViewableStack.Children.Add(new LineTemplate());
            var noViewableReduceByOne = new GBWButton();
            noViewableReduceByOne.SetBinding(Button.CommandProperty, "ReducePointsByOneCmd");
            noViewableReduceByOne.Text = "Deduct one point from every card";
            noViewableStack.Children.Add(noViewableReduceByOne);
            var noViewableReduceToZero = new GBWButton();
            noViewableReduceToZero.SetBinding(Button.CommandProperty, "ReducePointsToZeroCmd");
            noViewableReduceToZero.Text = "Set points to zero for every card";
            noViewableStack.Children.Add(noViewableReduceToZero);
            noViewableFrame.Content = noViewableStack;
            noViewableView.Children.Add(noViewableFrame);
            content.Children.Add(noViewableView);

            InnerContent = content;
        }
    }
}
