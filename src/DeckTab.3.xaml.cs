/*
 * Builds the row template for a quiz-result grid, binding six columns plus a button command and
 * its parameter to each row item's properties.
 */
using Japanese.Helpers;
using Japanese.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Japanese
{
    public partial class DeckTabPage : HeadingView
    {
        private DataTemplate CreateQuizResultTemplate()
        {
            // The factory runs once per displayed item, so each row gets its own QuizGridTemplate.
            return new DataTemplate(() =>
            {
                var template = new QuizGridTemplate();
                // Path strings resolve against the row item at runtime; a misspelled name leaves
                // the cell blank rather than failing to compile.
                template.SetBinding(BaseGridTemplate.Column0Property, "Date");
                template.SetBinding(BaseGridTemplate.Column1Property, "QuizId");
                template.SetBinding(BaseGridTemplate.Column2Property, "Deck");
                template.SetBinding(BaseGridTemplate.Column3Property, "Score");
                template.SetBinding(BaseGridTemplate.Column4Property, "Viewed");
                template.SetBinding(BaseGridTemplate.Column5Property, "Percentage");
                template.SetBinding(BaseGridTemplate.AsyncBtnCmdProperty, "BtnCmd");
                template.SetBinding(BaseGridTemplate.TapCommandParamProperty, "TapCommandParam");
                return template;
            });
        }
    }
}
