// Stands in for Rg.Plugins.Popup.Services.PopupNavigation: a stack of popups shown over the app's
// current page (MainPage is their parent while shown; they get Appearing and Disappearing). With no
// platform nothing animates, so the stack changes at once and the tasks are already complete.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        readonly List<PopupPage> _popupStack = new List<PopupPage>();

        public static PopupNavigation Instance { get; } = new PopupNavigation();

        public IReadOnlyList<PopupPage> PopupStack => _popupStack;

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (_popupStack.Contains(page))
                throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
            _popupStack.Add(page);
            page.Parent = Application.Current?.MainPage;
            ((IPageController)page).SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            if (_popupStack.Count == 0)
                throw new IndexOutOfRangeException("No Page in PopupStack");
            var page = _popupStack[_popupStack.Count - 1];
            ((IPageController)page).SendDisappearing();
            _popupStack.Remove(page);
            page.Parent = null;
            return Task.CompletedTask;
        }
    }
}
