// Stand-in for Rg.Plugins.Popup (not served by NuGet here): the popup stack. A pushed popup is
// shown by the platform on top of the current page, so it is made platform-enabled (its alerts
// go out) and receives Appearing; a popped one receives Disappearing. The phone host reads
// PopupStack to show the popups.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        readonly List<PopupPage> _stack = new List<PopupPage>();

        /// <summary>
        /// A copy of the stack, bottom first, so readers on other threads see a stable list.
        /// </summary>
        public IReadOnlyList<PopupPage> PopupStack
        {
            get
            {
                lock (_stack)
                {
                    return _stack.ToArray();
                }
            }
        }

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            lock (_stack)
            {
                _stack.Add(page);
            }
            page.IsPlatformEnabled = true;
            ((IPageController)page).SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage page;
            lock (_stack)
            {
                if (_stack.Count == 0)
                    throw new InvalidOperationException("There is no popup to pop.");
                page = _stack[_stack.Count - 1];
                _stack.RemoveAt(_stack.Count - 1);
            }
            ((IPageController)page).SendDisappearing();
            return Task.CompletedTask;
        }
    }
}
