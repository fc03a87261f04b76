/*
 * Abstracts page navigation and dialogs: pushing and popping pages and modals, returning to the
 * root, and showing alerts and action sheets. Most members take a source object and event
 * arguments, so they fit as handlers for navigation requests raised elsewhere.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using DallaVex.Shared;

namespace DallaVex
{
    public interface IPageService
    {
        Task PushAsync(Page page);
        Task PopToRootAsync();
        Task PopToRootFromTappedAsync(object source, System.EventArgs eventArgs);
        Task PopAsync();
        Task<bool> DisplayAlert(string title, string message, string ok, string cancel);


        Task PushAsyncEventHandler(object source, PushAsyncEventArgs eventArgs);
        Task PopAsyncEventHandler(object source, System.EventArgs eventArgs);
        Task PopModalAsyncEventHandler(object source, System.EventArgs eventArgs);
        Task PushModalAsyncEventHandler(object source, PushModalAsyncEventArgs eventArgs);
        Task<bool> DisplayAlertEventHandler(object source, DisplayAlertEventArgs eventArgs);
        Task PopToRootAsyncEventHandler(object source, System.EventArgs eventArgs);
        Task<string> DisplayActionSheetEventhandler(object source, DisplayActionSheetEventArgs eventArgs);
        Task SeatReservedEventhandler(object source, System.EventArgs eventArgs);
        Task CheckInEventhandler(object source, CheckInEventArgs eventArgs);
        /// <summary>
        /// Unlike the other members, this one returns void, so callers cannot await the login or
        /// logout handling.
        /// </summary>
        void LoginAndLogoutEventhandler(object source, LoginAndLogoutEventArgs eventArgs);
        Task<bool> IsPageAlreadyPushedAtTheTopEventhandler(object source, IsPagePushedEventArgs eventArgs);
    }

}
