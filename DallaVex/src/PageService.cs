/*
 * Carries out navigation and dialog requests raised through the shared page service on the app's
 * root page. The root is taken as a SelroriaHomePage on Android and on every other platform except
 * iOS, and as an AppNavigationPage on iOS. The constructor attaches each handler to one event of
 * the shared singleton, so the OnXxx calls made elsewhere do nothing until an instance of this
 * class exists. Two instance flags, navigating and poping, are shared across the push paths and
 * the pop paths; a request that arrives while one of its kind is still awaited is dropped. The
 * check-in handler looks up a booking, fills the global check-in state passenger by passenger, and
 * then pushes the passenger list through the same page service, so that push goes back through
 * PushAsyncEventHandler.
 */
namespace DallaVex
{
    using DallaVex.CheckInUpgrade;
    using DallaVex.Shared;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    /// <summary>
    /// The handler side of DallaVex.Shared.PageService: it subscribes its methods to that service's
    /// events, so the OnXxx calls raised from view models push, pop and show alerts on MainPage.
    /// </summary>
    public class PageServiceHandler : IPageService
    {
        /// <summary>
        /// Set while a push is being awaited by PushAsync, PushAsyncEventHandler,
        /// PushModalAsyncEventHandler or SeatReservedEventhandler. Each of them returns at once
        /// while it is true, so a quick second tap during the push animation pushes one page, not
        /// two. A dropped page is not queued for later.
        /// </summary>
        private bool navigating;
        /// <summary>
        /// Plays the same role as navigating for PopAsync, PopAsyncEventHandler and
        /// PopModalAsyncEventHandler. A normal pop and a modal pop share this one flag, so a modal
        /// pop requested while a normal pop is being awaited is dropped, and the reverse also
        /// holds. The pop-to-root paths do not read or set it.
        /// </summary>
        private bool poping;
        /// <summary>
        /// Each += adds one more delegate to the singleton's event. Constructing a second handler
        /// therefore attaches a second set of delegates, and the navigating and poping flags of one
        /// instance do not see the work of the other.
        /// </summary>
        public PageServiceHandler()
        {
            // All subscriptions go to the single instance this property returns, the same object
            // whose OnXxx methods are called from view models.
            var pageService = Shared.PageService.GetPageServiceInstance;
            pageService.PushAsyncEvent += PushAsyncEventHandler;
            pageService.PopAsyncEvent += PopAsyncEventHandler;
            pageService.PushModalAsyncEvent += PushModalAsyncEventHandler;
            pageService.PopModalAsyncEvent += PopModalAsyncEventHandler;
            pageService.DisplayAlertAsyncEvent += DisplayAlertEventHandler;
            pageService.DisplayActionSheetEvent += DisplayActionSheetEventhandler;
            pageService.PopToRootEvent += PopToRootAsyncEventHandler;
            pageService.PopToRootFromTappedEvent += PopToRootFromTappedAsync;
            pageService.SeatReservedEvent += SeatReservedEventhandler;
            pageService.CheckInEvent += CheckInEventhandler;
            pageService.LogInAndLogoutEvent += LoginAndLogoutEventhandler;
            pageService.IsPageAlreadyPushedAtTheTopEvent += IsPageAlreadyPushedAtTheTopEventhandler;
        }
        /// <summary>
        /// Returns true when the user taps ok and false for cancel. The as casts yield null if
        /// MainPage is not the expected type, so the root page must already be of that type when
        /// this is called.
        /// </summary>
        public async Task<bool> DisplayAlert(string title, string message, string ok, string cancel)
        {

            // On Android the root page is a SelroriaHomePage and on iOS it is an
            // AppNavigationPage. Every other platform is treated like Android.
            if (Device.RuntimePlatform == Device.Android)
                return await (App.Instance.MainPage as SelroriaHomePage).DisplayAlert(title, message, ok, cancel);
            else if (Device.RuntimePlatform == Device.iOS)
                return await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).DisplayAlert(title, message, ok, cancel);
            else
                return await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).DisplayAlert(title, message, ok, cancel);
        }

        /// <summary>
        /// Direct IPageService version of a push. Unlike PushAsyncEventHandler it sets no iOS back
        /// button title and catches nothing, so a failed push reaches the caller. The finally block
        /// still clears the flag, so later pushes are not blocked.
        /// </summary>
        public async Task PushAsync(Page page)
        {
            // A push that arrives while another one is being awaited is ignored rather than
            // queued.
            if (navigating) return;
            navigating = true;

            try
            {
                // A page instance that was shown before may still have a parent. Clearing it hands
                // the page to the navigation stack without a leftover parent.
                if (page.Parent != null)
                {
                    page.Parent = null;
                }


                // The true argument animates the push. Any platform other than Android and iOS
                // takes the SelroriaHomePage path, the same as Android.
                if (Device.RuntimePlatform == Device.Android)
                    await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PushAsync(page, true);
                else if (Device.RuntimePlatform == Device.iOS)
                    await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.PushAsync(page, true);
                else
                    await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PushAsync(page, true);
            }
            finally
            {
                navigating = false;
            }
        }




        /// <summary>
        /// On Android a pop only happens above the root. For example, a stack [Home, Details] with
        /// Count 2 pops back to Home, while a stack [Home] with Count 1 switches the Shell to its
        /// first item and first section instead. On iOS and the remaining platforms the test is
        /// Count &gt; 0, and there is no Shell step.
        /// </summary>
        public async Task PopAsync()
        {
            // The flag is shared with PopAsyncEventHandler and PopModalAsyncEventHandler, so any
            // pop already in progress through them also blocks this one.
            if (poping) return;
            poping = true;

            try
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                        await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PopAsync();
                    else if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                        return;
                    else
                    {
                        // The null-conditional chain is true only when a Shell is current, has at
                        // least one item, and that item has at least one child. Otherwise nothing
                        // happens at the root.
                        if (Shell.Current?.Items?.FirstOrDefault()?.Items?.FirstOrDefault() != null)
                        {
                            Shell.Current.CurrentItem = Shell.Current.Items?.FirstOrDefault();

                            Shell.Current.CurrentItem.CurrentItem = Shell.Current.Items?.FirstOrDefault()?.Items?.FirstOrDefault();
                        }
                    }
                }

                else if (Device.RuntimePlatform == Device.iOS)
                {
                    // Here the test is Count > 0 rather than the Android test of Count > 1. A
                    // stack holding only its root therefore still reaches PopAsync.
                    if ((Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.NavigationStack.Count > 0)
                        await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.PopAsync();

                }
                else
                {
                    // Other platforms mirror the iOS test on the SelroriaHomePage, with no Shell
                    // fallback.
                    if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 0)
                        await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PopAsync();

                }
            }
            finally
            {
                poping = false;
            }

        }

        /// <summary>
        /// Pops the whole navigation stack with animation and then, on Android, makes sure the
        /// first Shell item and its first section are selected. It does not touch the poping flag,
        /// so it can run during a pop.
        /// </summary>
        public async Task PopToRootAsync()
        {

            if (Device.RuntimePlatform == Device.Android)
            {
                // Count > 1 means at least one page sits above the root. At the root only the
                // Shell selection is reset, in the else branch below.
                if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                {
                    await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PopToRootAsync();
                    // Runs after the pop completes, so the user ends on the first tab rather than
                    // on the root of whichever tab was open. This step has no null guard, so it
                    // relies on Shell.Current being set.
                    Shell.Current.CurrentItem = Shell.Current?.Items?.FirstOrDefault();
                    Shell.Current.CurrentItem.CurrentItem = Shell.Current?.Items?.FirstOrDefault()?.Items?.FirstOrDefault();
                }
                else if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                    return;
                else
                {
                    if (Shell.Current?.Items?.FirstOrDefault()?.Items?.FirstOrDefault() != null)
                    {
                        Shell.Current.CurrentItem = Shell.Current?.Items?.FirstOrDefault();

                        Shell.Current.CurrentItem.CurrentItem = Shell.Current.Items?.FirstOrDefault()?.Items?.FirstOrDefault();
                    }
                }
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                // iOS and the remaining platforms only pop to root; the Shell selection is not
                // changed there.
                if ((Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.NavigationStack.Count > 1)
                    await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.PopToRootAsync();

            }
            else
            {
                if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                    await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PopToRootAsync();

            }
        }
        /// <summary>
        /// Event handler for PopToRootFromTappedEvent. On Android it removes the pages above the
        /// root one by one with RemovePage, not with an animated PopToRootAsync, and then selects
        /// the first Shell item and section.
        /// </summary>
        public async Task PopToRootFromTappedAsync(object source, EventArgs eventArgs)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                {
                    // Walks from the top index down to 1, so index 0, the root, is never removed.
                    // For example, with Count 4 it removes index 3, then 2, then 1, leaving only
                    // the root.
                    for (int i = (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count - 1; i > 0; i--)
                    {
                        // Re-reads the live Count before each removal, so index i is still valid
                        // even if the stack has shrunk in the meantime.
                        if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > i)
                            (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.RemovePage((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack[i]);
                    }

                    // Same Shell reset as in PopToRootAsync, done after the stack has been cut
                    // down to its root.
                    Shell.Current.CurrentItem = Shell.Current.Items?.FirstOrDefault();
                    Shell.Current.CurrentItem.CurrentItem = Shell.Current.Items?.FirstOrDefault()?.Items?.FirstOrDefault();

                }
                else if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                    return;
                else
                {
                    // Already at the root: only the Shell selection changes, and only if a first
                    // item with a child exists.
                    if (Shell.Current?.Items?.FirstOrDefault()?.Items?.FirstOrDefault() != null)
                    {
                        Shell.Current.CurrentItem = Shell.Current.Items?.FirstOrDefault();

                        Shell.Current.CurrentItem.CurrentItem = Shell.Current.Items?.FirstOrDefault()?.Items?.FirstOrDefault();
                    }
                }
            }

            else if (Device.RuntimePlatform == Device.iOS)
            {
                // On iOS the same request becomes an animated PopToRootAsync, done only when a
                // page sits above the root.
                if ((Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.NavigationStack.Count > 1)
                    await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.PopToRootAsync();

            }
            else
            {
                if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                    await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PopToRootAsync();

            }
        }

        /// <summary>
        /// Event-driven twin of PopAsync with the same platform rules. It shares the poping flag
        /// with PopAsync, so a pop through either path blocks the other until it finishes.
        /// </summary>
        public async Task PopAsyncEventHandler(object source, EventArgs eventArgs)
        {
            if (poping) return;
            poping = true;

            try
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    // Pops when a page sits above the root. At the root, the else branch below
                    // switches the Shell to its first item and section instead.
                    if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                        await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PopAsync();
                    else if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                        return;
                    else
                    {
                        // Same guard as in PopAsync: the Shell step runs only when a first item
                        // with a child exists.
                        if (Shell.Current?.Items?.FirstOrDefault()?.Items?.FirstOrDefault() != null)
                        {
                            Shell.Current.CurrentItem = Shell.Current.Items?.FirstOrDefault();

                            Shell.Current.CurrentItem.CurrentItem = Shell.Current.Items?.FirstOrDefault()?.Items?.FirstOrDefault();
                        }
                    }
                }

                else if (Device.RuntimePlatform == Device.iOS)
                {
                    // Count > 0 on iOS, as in PopAsync.
                    if ((Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.NavigationStack.Count > 0)
                        await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.PopAsync();

                }
                else
                {
                    // Other platforms use the SelroriaHomePage with the same Count > 0 test and no
                    // Shell fallback.
                    if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 0)
                        await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PopAsync();

                }
            }
            finally
            {
                poping = false;
            }

        }

        /// <summary>
        /// Closes the topmost modal page. The ModalStack.Count &gt; 0 test turns a request made
        /// with no modal open into a no-op.
        /// </summary>
        public async Task PopModalAsyncEventHandler(object source, EventArgs eventArgs)
        {
            if (poping) return;
            poping = true;

            try
            {
                if (Device.RuntimePlatform == Device.Android)
                {

                    // The modal stack is separate from NavigationStack, so pages pushed without a
                    // modal are not affected.
                    if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.ModalStack.Count > 0)
                        await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PopModalAsync();
                }

                else if (Device.RuntimePlatform == Device.iOS)
                {
                    if ((Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.ModalStack.Count > 0)
                        await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.PopModalAsync();
                }
                else
                {
                    if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.ModalStack.Count > 0)
                        await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PopModalAsync();
                }
            }
            finally
            {
                poping = false;
            }

        }

        /// <summary>
        /// Failures here reset the flag, are logged and are shown as a toast, so
        /// a failed push does not block later navigation.
        /// </summary>
        public async Task PushAsyncEventHandler(object source, PushAsyncEventArgs eventArgs)
        {
            // The navigating check sits inside the try. Returning early here leaves the flag as it
            // is, because it belongs to the push that is still running.
            try
            {
                if (navigating) return;
                navigating = true;

                // Same parent detachment as in PushAsync, so a page instance shown before can be
                // pushed again.
                if (eventArgs.page.Parent != null)
                {
                    eventArgs.page.Parent = null;
                }


                // The page travels in the event args, so the caller needs no reference to the root
                // page.
                if (Device.RuntimePlatform == Device.Android)
                    await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PushAsync(eventArgs.page, true);
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    // Sets the text shown on the back button when a later page is pushed on top of
                    // this one. Only iOS does this.
                    NavigationPage.SetBackButtonTitle(eventArgs.page, Resources.Back);
                    await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.PushAsync(eventArgs.page, true);
                }

                else
                    await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PushAsync(eventArgs.page, true);

                // Cleared on success here and in the catch on failure. Without either reset, every
                // later push through the flag-checking methods would return early.
                navigating = false;
            }
            catch (Exception ex)
            {
                navigating = false;
                // The log key joins the type's full name and its short name, giving for example
                // "DallaVex.PageServiceHandler.PageServiceHandler". The source object is passed
                // along as context.
                ex.ErrorLog<object>(this.GetType().FullName + "." + this.GetType().Name, source);
                Resources.ErrorHasOccuredWhilePageNavigationPleaseTryAgain.ToToast(ToastNotificationType.Error);
            }

        }

        /// <summary>
        /// Wraps the page in a new NavigationPage before presenting it modally, so the modal has
        /// its own navigation bar and stack.
        /// </summary>
        public async Task PushModalAsyncEventHandler(object source, PushModalAsyncEventArgs eventArgs)
        {
            // The push flag is used here too, so a modal push and a normal push cannot both be in
            // progress.
            if (navigating) return;
            navigating = true;

            try
            {
                if (eventArgs.page.Parent != null)
                {
                    eventArgs.page.Parent = null;
                }


                if (Device.RuntimePlatform == Device.Android)
                    await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PushModalAsync(new NavigationPage(eventArgs.page), true);
                else if (Device.RuntimePlatform == Device.iOS)
                    await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.PushModalAsync(new NavigationPage(eventArgs.page), true);
                else
                    await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PushModalAsync(new NavigationPage(eventArgs.page), true);
            }
            finally
            {
                // The finally block clears the flag even when the modal push throws. The exception
                // itself still reaches the caller.
                navigating = false;
            }
        }

        /// <summary>
        /// A null or empty Cancel gives a single-button alert, and the result is then true, because
        /// ok is the only way to close it. With a Cancel text the result is true for ok and false
        /// for cancel.
        /// </summary>
        public async Task<bool> DisplayAlertEventHandler(object source, DisplayAlertEventArgs eventArgs)
        {

            // The Android branch reads the root from App.Instance.MainPage, while iOS uses
            // Application.Current.MainPage.
            if (Device.RuntimePlatform == Device.Android)
            {
                if (string.IsNullOrEmpty(eventArgs.Cancel))
                {
                    await (App.Instance.MainPage as SelroriaHomePage).DisplayAlert(eventArgs.Title, eventArgs.Message, eventArgs.Ok);
                    return true;
                }
                else
                    return await (App.Instance.MainPage as SelroriaHomePage).DisplayAlert(eventArgs.Title, eventArgs.Message, eventArgs.Ok, eventArgs.Cancel);
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                if (string.IsNullOrEmpty(eventArgs.Cancel))
                {
                    await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).DisplayAlert(eventArgs.Title, eventArgs.Message, eventArgs.Ok);
                    return true;
                }
                else
                    return await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).DisplayAlert(eventArgs.Title, eventArgs.Message, eventArgs.Ok, eventArgs.Cancel);
            }


            // Platforms other than Android and iOS fall through the two if blocks to this copy of
            // the Android logic.
            if (string.IsNullOrEmpty(eventArgs.Cancel))
            {
                await (App.Instance.MainPage as SelroriaHomePage).DisplayAlert(eventArgs.Title, eventArgs.Message, eventArgs.Ok);
                return true;
            }
            else
                return await (App.Instance.MainPage as SelroriaHomePage).DisplayAlert(eventArgs.Title, eventArgs.Message, eventArgs.Ok, eventArgs.Cancel);

        }
        /// <summary>
        /// Event handler for PopToRootEvent. On Android it differs from PopToRootAsync: the pop
        /// happens only when the Shell has a first item with a child, so without such a Shell a
        /// deeper stack is left unchanged.
        /// </summary>
        public async Task PopToRootAsyncEventHandler(object source, EventArgs eventArgs)
        {

            if (Device.RuntimePlatform == Device.Android)
            {
                if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                {
                    // The guard covers both the pop and the Shell reset, so it decides whether
                    // either of them runs.
                    if (Shell.Current?.Items?.FirstOrDefault()?.Items?.FirstOrDefault() != null)
                    {
                        await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PopToRootAsync();
                        Shell.Current.CurrentItem = Shell.Current.Items?.FirstOrDefault();
                        Shell.Current.CurrentItem.CurrentItem = Shell.Current.Items?.FirstOrDefault()?.Items?.FirstOrDefault();
                    }

                }
                else if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                    return;
                else
                {
                    // At the root, only the Shell selection is reset, under the same guard.
                    if (Shell.Current?.Items?.FirstOrDefault()?.Items?.FirstOrDefault() != null)
                    {
                        Shell.Current.CurrentItem = Shell.Current.Items?.FirstOrDefault();

                        Shell.Current.CurrentItem.CurrentItem = Shell.Current.Items?.FirstOrDefault()?.Items?.FirstOrDefault();
                    }
                }
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                // iOS and the remaining platforms pop to root only when a page sits above it; no
                // Shell step.
                if ((Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.NavigationStack.Count > 1)
                    await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.PopToRootAsync();
            }
            else
            {
                if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count > 1)
                    await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PopToRootAsync();
            }
        }

        /// <summary>
        /// Passing null as the destruction argument means the sheet has no destructive button. The
        /// result is the text of the tapped button, or the Cancel text when the sheet is dismissed.
        /// </summary>
        public async Task<string> DisplayActionSheetEventhandler(object source, DisplayActionSheetEventArgs eventArgs)
        {

            if (Device.RuntimePlatform == Device.Android)
                return await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).DisplayActionSheet(eventArgs.Title, eventArgs.Cancel, null, eventArgs.Buttons);
            else if (Device.RuntimePlatform == Device.iOS)
                return await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).DisplayActionSheet(eventArgs.Title, eventArgs.Cancel, null, eventArgs.Buttons);
            else
                return await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).DisplayActionSheet(eventArgs.Title, eventArgs.Cancel, null, eventArgs.Buttons);
        }

        /// <summary>
        /// Pushes a new PaymentPage with a white navigation bar each time a seat is reserved. The
        /// event args are not read.
        /// </summary>
        public async Task SeatReservedEventhandler(object source, EventArgs eventArgs)
        {
            var page = new DallaVex.Booking.PaymentPage();
            page.BarBackgroundColor = Color.White;
            // The page is built before the flag test, so a request dropped because another push is
            // running still constructs a page.
            if (navigating) return;
            navigating = true;
            // Same platform dispatch and animated push as the other push handlers.
            if (Device.RuntimePlatform == Device.Android)
                await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PushAsync(page, true);
            else if (Device.RuntimePlatform == Device.iOS)
                await (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.PushAsync(page, true);
            else
                await (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.PushAsync(page, true);

            navigating = false;
        }

        /// <summary>
        /// Looks up a booking by PNR and last name, reports any failure as a toast or message, and
        /// on success rebuilds the global check-in state. It then pushes CheckInPassengerListPage
        /// with the whole response.
        /// </summary>
        public async Task CheckInEventhandler(object source, CheckInEventArgs eventArgs)
        {
            // A new service is built for each call and wraps the API-backed check-in service.
            ICheckInService checkInService = new CheckInService(new CheckInUpgrade.ApiCheckInService());
            // A null PNR becomes an empty string, and other values are trimmed, so " AB12CD " is
            // sent as "AB12CD". The last name is sent unchanged.
            var pnrRequest = new PNRLookupRQ()
            {
                pnr = eventArgs.PNR != null ? eventArgs.PNR.Trim() : "",
                CheckInType = CheckInUpgrade.CheckInType.ConvTik,
                lastname = eventArgs.LastName,
            };

            // The HUD object is disposed when this block ends, which happens after the lookup, the
            // processing and the page push, or after any of the error branches.
            using (new HUD())
            {
                // The request goes out with user-initiated priority. Everything below waits for
                // this response.
                var checkInInfo = await checkInService.GetCheckInInformationAsync(Fusillade.Priority.UserInitiated, pnrRequest, "Bearer OAUTH-TOKEN");

                // A null response falls to the last else, where checkInInfo is null and the
                // generic null-value message is shown.
                if (checkInInfo != null)
                {
                    // A response without a status is treated like a missing response.
                    if (checkInInfo.StatusAPI != null)
                    {
                        try
                        {
                            // The status is compared with Enum.GetName for OperationStatus.Ok,
                            // which is the string "Ok". The comparison is case-sensitive, so only
                            // an exact "Ok" reaches the success branch.
                            if (checkInInfo.StatusAPI != Enum.GetName(typeof(OperationStatus), OperationStatus.Ok))
                            {
                                // Errors take precedence over MessageAPI. For example, an
                                // ErrorList of ["E1", "E2"] is shown as "E1,E2".
                                if (checkInInfo.ErrorList?.Count > 0)
                                    AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",", checkInInfo.ErrorList));
                                else if (checkInInfo.MessageAPI != null)
                                    checkInInfo.MessageAPI.ToToast(ToastNotificationType.Error);
                                else
                                    AppUserFreindlyMessage.StatusNotOkMessage(null);
                            }
                            else
                            {
                                // A fresh CheckInInfo replaces the global one, so passengers from
                                // an earlier lookup are not mixed with this booking's passengers
                                // in the lists filled below.
                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo = new CheckInInfo();
                                // The stored PNR is the record locator returned by the server, not
                                // the text the user typed.
                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PNR = checkInInfo?.reservation.RecordLocator;
                                // These seven locals live outside the passenger loop. Each
                                // passenger with a non-null entry gets new objects, so no two
                                // passengers share a request instance.
                                DocumentsAddressRQ address = null;
                                DocumentsEmergencyContactRQ contact = null;
                                DocumentsFrequentFlyerRQ frequentFlyer = null;
                                DocumentsWeightCategoryRQ weight = null;
                                DocumentsSecureFlightRQ secureFlight = null;
                                PassengerDocumentsDetial passport = null;
                                List<PassengerSegment> segmentList = null;
                                // The conversation cookies from the lookup are kept in a static,
                                // where code outside this method can read them.
                                SabreCookieGlobalVariables.CheckInConversationCookies = checkInInfo?.checkInSabreDataRequest?.SabreCookies;
                                Itinerary itinerary = checkInInfo.reservation.Itinerary;
                                // A booking with no passengers skips the whole build and shows
                                // MessageAPI as an error toast instead of pushing the list page.
                                if (checkInInfo.reservation.Passengers.Passenger?.Count() > 0)
                                {
                                    foreach (var item in checkInInfo.reservation.Passengers.Passenger)
                                    {
                                        // Reset for each passenger. It stays empty when the
                                        // passenger has no Type value.
                                        string passengerType = string.Empty;
                                        if (item != null)
                                        {
                                            // One set of six document request objects per
                                            // passenger. They are bundled into that passenger's
                                            // DocumentUpdateRequest further down.
                                            address = new DocumentsAddressRQ();
                                            contact = new DocumentsEmergencyContactRQ();
                                            frequentFlyer = new DocumentsFrequentFlyerRQ();
                                            weight = new DocumentsWeightCategoryRQ();
                                            secureFlight = new DocumentsSecureFlightRQ();
                                            passport = new PassengerDocumentsDetial();
                                            // All six requests carry the passenger's Id, or null
                                            // when the passenger has none.
                                            contact.passengerId = item.Id != null ? item.Id : null;
                                            frequentFlyer.passengerId = item.Id != null ? item.Id : null;
                                            weight.passengerId = item.Id != null ? item.Id : null;
                                            secureFlight.passengerId = item.Id != null ? item.Id : null;
                                            passport.passengerId = item.Id != null ? item.Id : null;
                                            address.passengerId = item.Id != null ? item.Id : null;
                                            // segmentList ends up as the passenger's own segment
                                            // list, or null when the passenger has no segments.
                                            segmentList = new List<PassengerSegment>();
                                            segmentList = item?.PassengerSegments?.PassengerSegment;
                                            if (item != null)
                                            {
                                                // Only the first emergency contact is taken into the
                                                // request.
                                                if (item.EmergencyContact != null)
                                                    contact.emergencyContact = item.EmergencyContact.FirstOrDefault();
                                                if (item.LoyaltyAccount != null)
                                                {
                                                    // Only the first loyalty account is used. Its
                                                    // airline and member id become null when the list is
                                                    // empty.
                                                    frequentFlyer.airline = item.LoyaltyAccount.FirstOrDefault()?.MemberAirline;
                                                    frequentFlyer.number = item.LoyaltyAccount.FirstOrDefault()?.MemberId;
                                                }
                                                if (item.WeightCategory != null)
                                                {
                                                    weight.weightCategory = item.WeightCategory;
                                                }
                                                if (item.TransportationSecurity != null)
                                                    secureFlight.passengerInfo = item.TransportationSecurity;
                                                // Two separate documents: one for the passport and
                                                // one for the visa. Both are always attached below,
                                                // so a passenger without such papers gets empty
                                                // objects rather than nulls.
                                                var psgPrt = new PassengerDocumentDocument();
                                                var psgVisa = new PassengerDocumentDocument();
                                                if (item != null)
                                                {
                                                    // The passport name comes from the reservation's
                                                    // person name, not from the document.
                                                    psgPrt.PersonName = new PersonName();
                                                    passengerType = item?.Type?.Value;
                                                    psgPrt.PersonName.First = item.PersonName.First;
                                                    psgPrt.PersonName.Middle = item.PersonName.Middle;
                                                    psgPrt.PersonName.Last = item.PersonName.Last;
                                                }
                                                if (item.PassengerDocument?.Count > 0)
                                                {
                                                    // Matches the first document whose Type equals the
                                                    // enum member name "Passport", compared
                                                    // case-sensitively. Any later passport entries are
                                                    // ignored.
                                                    var document = item.PassengerDocument.Where(D => D.Document.Type == Enum.GetName(typeof(DOC_SACSType), DOC_SACSType.Passport)).FirstOrDefault();
                                                    if (document != null)
                                                    {
                                                        if (psgPrt.PersonName == null)
                                                        {
                                                            psgPrt.PersonName = new PersonName();
                                                            psgPrt.PersonName.First = document.Document.PersonName?.First;
                                                            psgPrt.PersonName.Middle = document.Document.PersonName?.Middle;
                                                            psgPrt.PersonName.Last = document.Document.PersonName?.Last;
                                                        }
                                                        // Copies every passport field the request carries,
                                                        // including dates, issuing data and birth details.
                                                        psgPrt.Gender = document.Document.Gender;
                                                        psgPrt.DateOfBirth = document.Document.DateOfBirth;
                                                        psgPrt.Number = document.Document.Number;
                                                        psgPrt.IssuingCountry = document.Document.IssuingCountry;
                                                        psgPrt.Type = document.Document.Type;
                                                        psgPrt.Nationality = document.Document.Nationality;
                                                        psgPrt.ExpiryDate = document.Document.ExpiryDate;
                                                        psgPrt.CountryOfBirth = document.Document.CountryOfBirth;
                                                        psgPrt.PlaceOfBirth = document.Document.PlaceOfBirth;
                                                        psgPrt.ApplicableCountry = document.Document.ApplicableCountry;
                                                        psgPrt.IssuingPlace = document.Document.IssuingPlace;
                                                        psgPrt.IssueDate = document.Document.IssueDate;
                                                    }

                                                    // The visa is found by the literal type "VISA",
                                                    // compared case-sensitively. Only number, country,
                                                    // type, nationality, applicability, issuing place
                                                    // and issue date are copied; no name, birth or
                                                    // expiry data.
                                                    var visa = item.PassengerDocument.Where(D => D.Document.Type == "VISA").FirstOrDefault();
                                                    if (visa != null)
                                                    {
                                                        psgVisa.Number = visa.Document.Number;
                                                        psgVisa.IssuingCountry = visa.Document.IssuingCountry;
                                                        psgVisa.Type = visa.Document.Type;
                                                        psgVisa.Nationality = visa.Document.Nationality;
                                                        psgVisa.ApplicableCountry = visa.Document.ApplicableCountry;
                                                        psgVisa.IssuingPlace = visa.Document.IssuingPlace;
                                                        psgVisa.IssueDate = visa.Document.IssueDate;
                                                    }
                                                }
                                                // Both documents are attached, even when no matching
                                                // document was found.
                                                passport.passengerDocument = psgPrt;
                                                passport.passengerVisa = psgVisa;
                                                // applyToInfant is set to true for every passenger's
                                                // address request.
                                                address.applyToInfant = true;
                                                // Null addresses are skipped, and each Type is
                                                // upper-cased, so "home" becomes "HOME". A passenger
                                                // without addresses gets an empty list, not null.
                                                List<Address> add = new List<Address>();
                                                if (item.ContactDetails?.Address?.Count > 0)
                                                {
                                                    foreach (var ad in item.ContactDetails.Address)
                                                    {
                                                        if (ad != null)
                                                        {
                                                            add.Add(new Address()
                                                            {
                                                                Street1 = ad.Street1,
                                                                Type = ad.Type?.ToUpper(),
                                                                StateProvince = ad.StateProvince,
                                                                PostalCode = ad.PostalCode,
                                                                City = ad.City,
                                                                Country = ad.Country
                                                            });
                                                        }
                                                    }
                                                }
                                                address.address = add;
                                            }
                                            // Starts as true, and any flight with CheckedIn ==
                                            // false sets it false and breaks out of both loops.
                                            // For example, segments [[true], [true, false]] give
                                            // false at the second segment. A passenger with no
                                            // segments counts as checked in for all.
                                            bool isPassengerCheckedInForAll = true;
                                            if (item.PassengerSegments?.PassengerSegment?.Count > 0)
                                            {
                                                foreach (var segment in item.PassengerSegments.PassengerSegment)
                                                {
                                                    if (segment != null)
                                                    {
                                                        if (segment.PassengerFlight?.Count > 0)
                                                        {
                                                            foreach (var flight in segment.PassengerFlight)
                                                            {
                                                                if (flight.CheckedIn == false)
                                                                {
                                                                    isPassengerCheckedInForAll = false;
                                                                    break;
                                                                }
                                                            }
                                                            // Stops scanning the remaining segments once one
                                                            // unchecked flight has been found.
                                                            if (!isPassengerCheckedInForAll)
                                                                break;
                                                        }
                                                    }
                                                }
                                            }

                                            var passengerInformationList = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList;
                                            // Every passenger shares the reservation-level
                                            // itinerary, while the segments and id are the
                                            // passenger's own.
                                            var psg = new PassengerInformation()
                                            {
                                                PassengerType = passengerType,
                                                passengerSegments = segmentList,
                                                itinerary = itinerary,
                                                passengerID = item.Id
                                            };

                                            psg.eligibilities = item?.Eligibilities?.Eligibility;
                                            psg.IsPassengerCheckedInForAllSegments = isPassengerCheckedInForAll;
                                            // No passenger starts out selected for check-in.
                                            psg.IsPassengerSelectedForCheckin = false;
                                            psg.documentUpdateRQ = new DocumentUpdateRequest()
                                            {
                                                documentsAddressRequest = address,
                                                documentsEmergencyContactRequest = contact,
                                                documentsFrequentflyerRequest = frequentFlyer,
                                                documentsSecureflightRequest = secureFlight,
                                                documentsPassportRequest = passport,
                                                documentsweightCategoryRequest = weight

                                            };
                                            psg.FrequentFlyer = item?.LoyaltyAccount;
                                            passengerInformationList.Add(psg);
                                            // PassengerInfoList only receives passengers that have
                                            // a person name, so it can be shorter than
                                            // PassengerInformationList.
                                            if (item.PersonName != null)
                                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInfoList.Add(new PassengerInfo() { PassengerID = item.Id, FirstName = item.PersonName.First, LastName = item.PersonName.Last, MiddleName = item.PersonName.Middle, PassengerType = item.Type.Value });
                                        }
                                    }
                                    // Goes through the shared page service, which hands the push
                                    // to PushAsyncEventHandler, so the navigating flag and the
                                    // error toast apply. It runs only after all passengers have
                                    // been added to the global state.
                                    await Shared.PageService.GetPageServiceInstance.OnPushAsync(new CheckInUpgrade.CheckInPassengerListPage(checkInInfo) { BarBackgroundColor = Color.White });
                                }
                                else
                                    checkInInfo.MessageAPI.ToToast(ToastNotificationType.Error);
                            }

                        }
                        catch (Exception ex)
                        {
                            // A failure while building the state is logged together with the
                            // response. No toast is shown, and the list page is not pushed.
                            ex.ErrorLog<PNRlookupResponse>(this.GetType().FullName + "." + this.GetType().Name, checkInInfo);
                        }
                    }
                    else
                        AppUserFreindlyMessage.NullValueMessage();
                }
                else if (checkInInfo?.MessageAPI != null)
                    checkInInfo.MessageAPI.ToToast(ToastNotificationType.Error);
                else
                    AppUserFreindlyMessage.NullValueMessage();
                checkInInfo = null;
            }
        }

        /// <summary>
        /// Copies the login state to the menu view model. Only Android then rebuilds the menu items
        /// by running the prepare command with a null parameter.
        /// </summary>
        public void LoginAndLogoutEventhandler(object source, LoginAndLogoutEventArgs eventArgs)
        {
            App.Instance.selroriaMenuViewModel.IsUserLoggedIn = eventArgs.IsLogin;
            if (Device.RuntimePlatform == Device.Android)
                App.Instance.selroriaMenuViewModel.PrepareSelroriaMenuItemsCommand.Execute(null);
        }

        /// <summary>
        /// Returns true when the page on top of the stack has exactly the type held in
        /// PageInstance. A subclass on top does not match, and platforms other than Android and iOS
        /// always get false.
        /// </summary>
        public async Task<bool> IsPageAlreadyPushedAtTheTopEventhandler(object source, IsPagePushedEventArgs eventArgs)
        {
            try
            {
                // With no PageInstance the method skips every check and returns false.
                if (eventArgs?.PageInstance != null)
                {
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        // The ?. makes a MainPage of another type give a null list, which leads to
                        // false rather than an exception.
                        var list = (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage)?.Navigation.NavigationStack;
                        if (list?.ToList()?.Count > 0)
                        {
                            var lastPage = list?.ToList()?.LastOrDefault();
                            if (lastPage != null)
                            {
                                var lastPageType = list?.ToList()?.LastOrDefault()?.GetType();
                                // For example, if CheckInPassengerListPage is on top and
                                // PageInstance holds typeof(CheckInPassengerListPage), the result
                                // is true.
                                if (lastPageType == eventArgs.PageInstance)
                                {
                                    return true;
                                }
                            }
                        }

                    }
                    else if (Device.RuntimePlatform == Device.iOS)
                    {
                        // The iOS branch repeats the Android check on the AppNavigationPage.
                        var list = (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage)?.Navigation.NavigationStack;
                        if (list?.ToList()?.Count > 0)
                        {
                            var lastPage = list?.ToList()?.LastOrDefault();
                            if (lastPage != null)
                            {
                                var lastPageType = list?.ToList()?.LastOrDefault()?.GetType();
                                if (lastPageType == eventArgs.PageInstance)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the source object and the method falls through to return
                // false.
                ex.ErrorLog<object>(this.GetType().FullName + "." + this.GetType().Name, source);
            }
            return false;
        }
    }

}
