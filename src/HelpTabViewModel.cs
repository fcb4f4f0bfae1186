/*
 * Defines a BaseViewModel subclass whose constructor and OnAppearing both do nothing.
 */
using Xamarin.Forms;

namespace Japanese
{
    public class HelpTabViewModel : BaseViewModel
    {
        public HelpTabViewModel()
        {
        }

        public void OnAppearing()
        {
        }
    }
}
