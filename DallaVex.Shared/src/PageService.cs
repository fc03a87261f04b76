/*
 * Lets shared code request page-level work without holding a page: callers use the On... methods,
 * and each one raises a matching private event that holds at most one handler. The instance comes
 * from a static Lazy, so every caller reaches the same event fields, and whichever page holds a
 * given event receives every request of that kind. A page has to attach its handlers before the
 * matching On... methods run, and detach them so another page can take over. Most methods await
 * the handler's Task and pass its result back. The seat-selection and login methods start the
 * handler without waiting, and PopAllPopupAsync works on the popup stack directly instead of
 * through an event.
 */
using System.Threading.Tasks;
using System;
using System.Collections.Generic;

namespace DallaVex.Shared
{
    /// <summary>
    /// Lazily created singleton that relays navigation, alert, seat, check-in and login requests to
    /// whichever page subscribed.
    /// </summary>
    public sealed class PageService : IPageService
    {
        /// <summary>
        /// Lazy with its default constructor creates the instance at most once, on the first read
        /// of GetPageServiceInstance, even when several threads read it at the same time.
        /// </summary>
        static readonly Lazy<PageService> _pageService = new Lazy<PageService>(() => new PageService());

        /// <summary>
        /// Private, so GetPageServiceInstance is the only way to get an instance, and all
        /// subscribers share one set of events.
        /// </summary>
        private PageService() { }

        public static PageService GetPageServiceInstance => _pageService.Value;

        private event PushAsyncEventHandler pushAsyncEvent;
        public event PushAsyncEventHandler PushAsyncEvent
        {
            add
            {
                // Only the first subscriber is kept; later adds are ignored until that handler is
                // removed. The same rule applies to every event below.
                if (pushAsyncEvent == null) { pushAsyncEvent += value; }
            }
            // Removing a handler other than the stored one leaves the field unchanged. Removing
            // the stored one clears it, which lets the next add succeed.
            remove{ pushAsyncEvent -= value; }
        }

        public async Task OnPushAsync(Xamarin.Forms.Page _page)
        {
            // With no subscriber the null-conditional yields a null Task, and awaiting it throws
            // NullReferenceException; a handler must be attached before calling.
            await pushAsyncEvent?.Invoke(this, new PushAsyncEventArgs { page = _page });
        }

        private event PushModalAsyncEventHandler pushModalAsyncEvent;
        public event PushModalAsyncEventHandler PushModalAsyncEvent
        {
            add
            {
                if (pushModalAsyncEvent == null) { pushModalAsyncEvent += value; }
            }
            remove{ pushModalAsyncEvent -= value; }
        }

        /// <summary>
        /// Follows the same pattern as OnPushAsync but is routed to the modal-push handler.
        /// </summary>
        public async Task OnPushModalAsync(Xamarin.Forms.Page _page)
        {
            await pushModalAsyncEvent?.Invoke(this, new PushModalAsyncEventArgs { page = _page });
        }

        /// <summary>
        /// Raised by OnPopModalAsync further down, with EventArgs.Empty as its only argument.
        /// </summary>
        private event PopModalAsyncEventHandler popModalAsyncEvent;
        public event PopModalAsyncEventHandler PopModalAsyncEvent
        {
            add
            {
                if (popModalAsyncEvent == null) { popModalAsyncEvent += value; }
            }
            remove { popModalAsyncEvent -= value; }
        }

        private event DisplayAlertAsyncEventHandler displayAlertAsyncEvent;
        public event DisplayAlertAsyncEventHandler DisplayAlertAsyncEvent
        {
            add
            {
                if (displayAlertAsyncEvent == null) { displayAlertAsyncEvent += value; }
            }
            remove { displayAlertAsyncEvent -= value; }
        }

        public async Task<bool> OnDisplayAlertAsync(string title, string message, string ok, string cancel = null)
        {
            // Awaiting a missing handler throws here as well, so an alert needs a registered page.
            return await displayAlertAsyncEvent?.Invoke
                (this, new DisplayAlertEventArgs { Title = title, Cancel = cancel, Message = message, Ok = ok });
        }

        public async Task<bool> OnDisplayInfoAsync(string title, string message, string ok)
        {
            // Same event as OnDisplayAlertAsync but Cancel is left null, so the handler shows a
            // single-button dialog.
            return await displayAlertAsyncEvent?.Invoke
                (this, new DisplayAlertEventArgs { Title = title, Message = message, Ok = ok });
        }

        /// <summary>
        /// There are two pop-to-root events: OnPopToRoot raises this one, and
        /// PopToRootFromTappedPageAsync raises the tapped variant below, so the subscribing pages
        /// decide how the two differ.
        /// </summary>
        private event PopToRootEventHandler popToRootEvent;
        public event PopToRootEventHandler PopToRootEvent
        {
            add
            {
                if (popToRootEvent == null) { popToRootEvent += value; }
            }
            remove { popToRootEvent -= value; }
        }

        public async Task OnPopToRoot()
        {
            await popToRootEvent?.Invoke(this, EventArgs.Empty);
        }

        private event PopToRootFromTappedEventHandler popToRootFromTappedEvent;
        public event PopToRootFromTappedEventHandler PopToRootFromTappedEvent
        {
            add
            {
                if (popToRootFromTappedEvent == null) { popToRootFromTappedEvent += value; }
            }
            remove { popToRootFromTappedEvent -= value; }
        }

        private event PopAsyncEventHandler popAsyncEvent;
        public event PopAsyncEventHandler PopAsyncEvent
        {
            add
            {
                if (popAsyncEvent == null) { popAsyncEvent += value; }
            }
            remove{popAsyncEvent -= value;}
        }

        /// <summary>
        /// Pops one page through its subscriber, while OnPopModalAsync below pops through the
        /// separate modal-pop handler.
        /// </summary>
        public async Task OnPopAsync() 
        {
            await popAsyncEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Goes straight to the Rg.Plugins.Popup stack rather than through an event, so it needs no
        /// subscribed page. The count check skips PopAllAsync when the stack is empty.
        /// </summary>
        public async Task PopAllPopupAsync()
        {
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync();
            }
        }

        public async Task OnPopModalAsync()
        {
            await popModalAsyncEvent?.Invoke(this, EventArgs.Empty);
        }

        private event DisplayActionSheetEventHandler displayActionSheetEvent;
        public event DisplayActionSheetEventHandler DisplayActionSheetEvent
        {
            add
            {
                if (displayActionSheetEvent == null) { displayActionSheetEvent += value; }
            }
            remove
            {
                displayActionSheetEvent -= value;
            }
        }

        /// <summary>
        /// SeatReservedEvent carries no data, while SeatSelectedEvent below hands its handler the
        /// seat map list.
        /// </summary>
        private event SeatReservedEventHandler seatReservedEvent;
        public event SeatReservedEventHandler SeatReservedEvent
        {
            add
            {
                if (seatReservedEvent == null) { seatReservedEvent += value; }
            }
            remove { seatReservedEvent -= value; }
        }

        private event SeatSelectedEventHandler seatSelectedEvent;
        public event SeatSelectedEventHandler SeatSelectedEvent
        {
            add
            {
                if (seatSelectedEvent == null) { seatSelectedEvent += value; }
            }
            remove { seatSelectedEvent -= value; }
        }

        /// <summary>
        /// Its handler receives the PNR and last name exactly as OnCheckIn was given them.
        /// </summary>
        private event CheckInEventHandler checkInEvent;
        public event CheckInEventHandler CheckInEvent
        {
            add
            {
                if (checkInEvent == null) { checkInEvent += value; }
            }
            remove { checkInEvent -= value; }
        }

        /// <summary>
        /// IsLogin is true for a login and false for a logout, taken from the flag passed to
        /// OnLogInAndLogout.
        /// </summary>
        private event LogInAndLogoutEventHandler logInAndLogoutEvent;
        public event LogInAndLogoutEventHandler LogInAndLogoutEvent
        {
            add
            {
                if (logInAndLogoutEvent == null) { logInAndLogoutEvent += value; }
            }
            remove { logInAndLogoutEvent -= value; }
        }

        /// <summary>
        /// The handler receives the page as an object in PageInstance and answers through the
        /// Task&lt;bool&gt; that OnIsPageAlreadyPushedAtTheTopEvent returns.
        /// </summary>
        private event IsPageAlreadyPushedAtTheTopEventHandler isPageAlreadyPushedAtTheTopEvent;
        public event IsPageAlreadyPushedAtTheTopEventHandler IsPageAlreadyPushedAtTheTopEvent
        {
            add
            {
                if (isPageAlreadyPushedAtTheTopEvent == null) { isPageAlreadyPushedAtTheTopEvent += value; }
            }
            remove { isPageAlreadyPushedAtTheTopEvent -= value; }
        }

        /// <summary>
        /// No null check: without a subscriber this throws even before anything is awaited.
        /// </summary>
        public async Task<string> OnDisplayActionSheet(string title, string cancel, string destructions, string[] buttons)
            => await displayActionSheetEvent.Invoke(this, new DisplayActionSheetEventArgs { Title = title, Cancel = cancel, Destructions = destructions, Buttons = buttons });

        public async Task PopToRootFromTappedPageAsync()
        {
            await popToRootFromTappedEvent?.Invoke(this, EventArgs.Empty);
        }

        public async Task OnSeatReserved()
        {
            await seatReservedEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Not awaited: the handler starts, and the caller continues without waiting for it to
        /// finish.
        /// </summary>
        public void OnSeatSelected(List<SeatRes> SeatMapInfoList)
        {
            seatSelectedEvent?.Invoke(this, new SeatSelectedEventArgs { SeatMapList = SeatMapInfoList });
        }

        public async Task OnCheckIn(string pnr, string lastName)
        {
            await checkInEvent?.Invoke(this, new CheckInEventArgs { PNR = pnr, LastName = lastName });
        }

        /// <summary>
        /// Fire-and-forget, like OnSeatSelected.
        /// </summary>
        public void OnLogInAndLogout(bool isLogIn)
        {
            logInAndLogoutEvent?.Invoke(this, new LoginAndLogoutEventArgs { IsLogin = isLogIn });
        }

        /// <summary>
        /// Returns null when nothing is subscribed; callers awaiting the result must handle that
        /// case.
        /// </summary>
        public Task<bool> OnIsPageAlreadyPushedAtTheTopEvent(object _page)
        {
            // The method is not async, so the handler's Task is returned as it is instead of being
            // awaited here.
            return isPageAlreadyPushedAtTheTopEvent?.Invoke(this, new IsPagePushedEventArgs { PageInstance = _page });
        }
    }
}
