using Xamarin.Forms;

namespace Japanese.Templates
{
    /// <summary>
    /// A plain row container without spacing; the button rows put their Grid inside it.
    /// </summary>
    public class EmptyGridTemplate : StackLayout
    {
        public EmptyGridTemplate()
        {
            Spacing = 0;
        }
    }
}
