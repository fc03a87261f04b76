// Stand-in for the Rg.Plugins.Popup package (not served by NuGet here): PopupNavigation.Instance, a
// real stack of open popups, and the INavigation extensions that use it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Events
{
    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page, bool isAnimated)
        {
            Page = page;
            IsAnimated = isAnimated;
        }

        public PopupPage Page { get; }

        public bool IsAnimated { get; }
    }
}

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        event EventHandler<PopupNavigationEventArgs> Pushing;
        event EventHandler<PopupNavigationEventArgs> Pushed;
        event EventHandler<PopupNavigationEventArgs> Popping;
        event EventHandler<PopupNavigationEventArgs> Popped;

        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);

        Task PopAllAsync(bool animate = true);

        Task RemovePageAsync(PopupPage page, bool animate = true);
    }

    public interface IPopupAnimation
    {
        void Preparing(View content, PopupPage page);
        void Disposing(View content, PopupPage page);
        Task Appearing(View content, PopupPage page);
        Task Disappearing(View content, PopupPage page);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        static IPopupNavigation instance;

        public static IPopupNavigation Instance
        {
            get { return instance ?? (instance = new PopupNavigationImpl()); }
        }

        public static void SetInstance(IPopupNavigation popupNavigation)
        {
            instance = popupNavigation;
        }
    }

    public class PopupNavigationImpl : IPopupNavigation
    {
        readonly object locker = new object();
        readonly List<PopupPage> popupStack = new List<PopupPage>();

        public event EventHandler<PopupNavigationEventArgs> Pushing;
        public event EventHandler<PopupNavigationEventArgs> Pushed;
        public event EventHandler<PopupNavigationEventArgs> Popping;
        public event EventHandler<PopupNavigationEventArgs> Popped;

        public IReadOnlyList<PopupPage> PopupStack
        {
            get { lock (locker) return popupStack.ToList(); }
        }

        // An animation runs on the platform's ticker; where none ticks (a headless host) the popup
        // still opens and closes once the animation's time is up.
        static Task WithinTime(Task animation, IPopupAnimation popupAnimation)
        {
            var duration = popupAnimation is Rg.Plugins.Popup.Animations.Base.BaseAnimation a ? Math.Max(a.DurationIn, a.DurationOut) : 250u;
            return Task.WhenAny(animation, Task.Delay((int)duration + 250));
        }

        public async Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            lock (locker)
            {
                if (popupStack.Contains(page))
                    throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
            }

            Pushing?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            // No platform view is created here: the page only joins this list and gets the
            // application as its parent, so nothing draws it on a device; the package hands the
            // page to a platform renderer that shows it above the current page.
            page.Parent = Application.Current;
            lock (locker)
            {
                popupStack.Add(page);
            }

            page.IsBeingAppeared = true;
            if (animate && page.IsAnimationEnabled)
                page.AppearingAnimationBegin();
            page.SendAppearing();
            if (animate && page.IsAnimationEnabled)
            {
                if (page.Animation != null && page.Content != null)
                {
                    page.Animation.Preparing(page.Content, page);
                    await WithinTime(page.Animation.Appearing(page.Content, page), page.Animation);
                }
                page.AppearingAnimationEnd();
            }
            page.IsBeingAppeared = false;

            Pushed?.Invoke(this, new PopupNavigationEventArgs(page, animate));
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage page;
            lock (locker)
            {
                page = popupStack.LastOrDefault();
            }
            if (page == null)
                throw new IndexOutOfRangeException("No Page in PopupStack");
            return RemovePageAsync(page, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            List<PopupPage> pages;
            lock (locker)
            {
                pages = popupStack.ToList();
            }
            if (pages.Count == 0)
                throw new IndexOutOfRangeException("No Page in PopupStack");
            for (int i = pages.Count - 1; i >= 0; i--)
            {
                await RemovePageAsync(pages[i], animate);
            }
        }

        public async Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            lock (locker)
            {
                if (!popupStack.Contains(page))
                    throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
                if (page.IsBeingDismissed)
                    return;
                page.IsBeingDismissed = true;
            }

            Popping?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            if (animate && page.IsAnimationEnabled)
            {
                page.DisappearingAnimationBegin();
                if (page.Animation != null && page.Content != null)
                {
                    await WithinTime(page.Animation.Disappearing(page.Content, page), page.Animation);
                    page.Animation.Disposing(page.Content, page);
                }
            }
            page.SendDisappearing();
            lock (locker)
            {
                popupStack.Remove(page);
            }
            if (animate && page.IsAnimationEnabled)
                page.DisappearingAnimationEnd();
            page.Parent = null;
            page.IsBeingDismissed = false;

            Popped?.Invoke(this, new PopupNavigationEventArgs(page, animate));
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
        {
            return PopupNavigation.Instance.PushAsync(page, animate);
        }

        public static Task PopPopupAsync(this INavigation sender, bool animate = true)
        {
            return PopupNavigation.Instance.PopAsync(animate);
        }

        public static Task PopAllPopupAsync(this INavigation sender, bool animate = true)
        {
            return PopupNavigation.Instance.PopAllAsync(animate);
        }

        public static Task RemovePopupPageAsync(this INavigation sender, PopupPage page, bool animate = true)
        {
            return PopupNavigation.Instance.RemovePageAsync(page, animate);
        }
    }
}
