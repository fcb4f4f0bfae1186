/*
 * A stack layout with no gap between its children.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class Stack : StackLayout
    {
        public Stack()
        {
            Spacing = 0;
        }
    }
}
