/*
 * Navigation and dialog contract for view models, plus delegate types for events that ask a host
 * to push, pop or check the top page. The push and pop delegates return a Task, so the raiser can
 * await the navigation, and the top-page check returns Task<bool>. Beside the page calls, the
 * interface also carries seat, check-in and login/logout notices.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public delegate Task<bool> IsPageAlreadyPushedAtTheTopEventHandler(object source, IsPagePushedEventArgs args);
    public delegate Task PushAsyncEventHandler(object source, PushAsyncEventArgs args);
    public delegate Task PopAsyncEventHandler(object source, EventArgs args);
    public delegate Task PushModalAsyncEventHandler(object source, PushModalAsyncEventArgs args);
    public delegate Task PopModalAsyncEventHandler(object source, EventArgs args);
    public delegate Task PopToRootEventHandler(object source, EventArgs args);
    public delegate Task PopToRootFromTappedEventHandler(object source, EventArgs args);

    public interface IPageService
    {
        Task OnPushAsync(Page _page);
        Task OnPopAsync();
        Task<bool> OnDisplayAlertAsync(string title, string message, string ok, string cancel = null);
        Task<bool> OnDisplayInfoAsync(string title, string message, string ok);
        Task OnPopToRoot();
        /// <summary>
        /// Returns the chosen button's text as a string, unlike the alerts, which return a bool.
        /// </summary>
        Task<string> OnDisplayActionSheet(string title, string cancel, string destructions, string[] buttons);
        Task OnPushModalAsync(Page _page);
        Task OnPopModalAsync();
        Task OnSeatReserved();
        /// <summary>
        /// Synchronous, unlike OnSeatReserved; this matches SeatSelectedEventHandler, which returns
        /// void, and SeatReservedEventHandler, which returns Task.
        /// </summary>
        void OnSeatSelected(List<SeatRes> SeatMapInfoList);
        Task OnCheckIn(string pnr, string lastName);
        void OnLogInAndLogout(bool islLogIn);
    }
}
