/*
 * Saves an existing reservation, identified by a booking reference and a last name, and then shows
 * it in the reservation list. Both input setters trim and upper-case the text before the
 * data-annotation rules check it. The continue command checks connectivity first, then validates,
 * then calls SaveMyTripReservation while a HUD is shown. On an "OK" result it shows a success
 * toast. On Android it switches the tabbed reservation page to a tab and refreshes it; on other
 * platforms it pushes a new MyReservationListPage. Exceptions are logged inside the handler.
 */
using DallaVex.Shared;
using DallaVex.Shared.ViewModels;
using Plugin.Connectivity;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class AddReservationViewModel : BaseViewModel
    {
        string pnr;
        string lastName;
        bool addToTravelWallet;
        MyReservationService myReservationService;
        public bool AddToTravelWallet
        {
            get { return addToTravelWallet; }
            set { SetPropertyChanged(ref addToTravelWallet, value); }
        }
        public ICommand AddReservationContinueCommandClicked { get; private set; }
        private BNPLPurchaseService bNPLPurchaseService;

        public AddReservationViewModel()
        {
            // The command runs the async void handler without awaiting it, so the handler's own
            // catch block is the only place its exceptions are handled.
            AddReservationContinueCommandClicked = new Command(() => AddReservationContinueButton_Clicked());
            myReservationService = new MyReservationService(new ApiMyReservationService(null));
            bNPLPurchaseService = new BNPLPurchaseService(new ApiBNPLPurchaseService(null));
        }
        [LetterOnly]
        [System.ComponentModel.DataAnnotations.Display(Name = "LastName", ResourceType = typeof(Resources))]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceName = "LastNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [System.ComponentModel.DataAnnotations.StringLength(256, MinimumLength = 2, ErrorMessageResourceName = "LastNameCanNotBeTooShort", ErrorMessageResourceType = typeof(Resources))]
        public string LastName
        {
            get { return lastName; }
            set
            {
                lastName = value;
                if (lastName != null)
                {
                    // For example, " smith " is stored as "SMITH". The rules then require letters
                    // only and a length from 2 to 256.
                    this.lastName = lastName.Trim().ToUpper();
                }
                // Validation runs before the change notification here, which is the reverse of the
                // order in the PNR setter.
                ValidateProperty(lastName);
                SetPropertyChanged(nameof(LastName));
            }
        }
        [System.ComponentModel.DataAnnotations.Display(Name = "BookingReference", ResourceType = typeof(Resources))]

        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceName = "BookingReferenceIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [System.ComponentModel.DataAnnotations.StringLength(6, MinimumLength = 6, ErrorMessageResourceName = "ValidBookingReferenceLengthIsSix", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string PNR
        {
            get { return pnr; }
            set
            {
                pnr = value;

                // A stored value is trimmed and upper-cased, e.g. " abcdef " becomes "ABCDEF".
                // Validation checks the stored value and requires exactly six letters.
                if (pnr != null)
                {
                    this.pnr = pnr.Trim().ToUpper();
                }
                SetPropertyChanged(nameof(PNR));
                ValidateProperty(pnr);
            }
        }

        public INavigation Navigation { get; set; }

        public async void AddReservationContinueButton_Clicked()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                // The flag is set before validation, so it stays true even when validation fails
                // and the method returns.
                AddToTravelWallet = true;
                Validate();
                if (HasErrors == true)
                {
                    // The view scrolls to the first failing property, and nothing is saved while
                    // any error remains.
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }
                // Disposing the HUD at the end of the using block dismisses it even if an
                // exception jumps to the catch below.
                using (var hud = new HUD())
                {
                    // Item1 is "OK" on success and otherwise holds a message to show. Item2
                    // chooses which reservation tab is shown afterwards.
                    var result = await new SaveMyTripReservation().SaveMyReservation(PNR, LastName);
                    if (result.Item1 == "OK")
                    {
                        Resources.TripDetailsAddedToTravelWallet.ToToast(ToastNotificationType.Success);
                        if (Device.RuntimePlatform == "Android")
                        {
                            // The null-conditional chain gives false when any shell level is
                            // missing or the current page is not a TabbedPage, and the code then
                            // falls back to the navigation stack.
                            if (((Application.Current.MainPage as Shell)?.CurrentItem?.CurrentItem?.CurrentItem as IShellContentController)?.Page is TabbedPage)
                            {
                                // When Item2 is false, the second tab (the future list) is
                                // selected and refreshed. When it is true, the first tab (the past
                                // list) is selected and refreshed.
                                if (!result.Item2)
                                {
                                    ((((Shell)Application.Current.MainPage).CurrentItem.CurrentItem.CurrentItem as IShellContentController).Page as TabbedPage).CurrentPage = ((((Shell)Application.Current.MainPage).CurrentItem.CurrentItem.CurrentItem as IShellContentController).Page as TabbedPage).Children[1];
                                    (((MyReservationFutureListPage)((((Shell)Application.Current.MainPage).CurrentItem.CurrentItem.CurrentItem as IShellContentController).Page as TabbedPage).Children[1]).BindingContext as MyReservationListViewModel).MyTripFutureRefreshListCommand.Execute(null);

                                }
                                else
                                {
                                    ((((Shell)Application.Current.MainPage).CurrentItem.CurrentItem.CurrentItem as IShellContentController).Page as TabbedPage).CurrentPage = ((((Shell)Application.Current.MainPage).CurrentItem.CurrentItem.CurrentItem as IShellContentController).Page as TabbedPage).Children[0];
                                    (((MyReservationPastListPage)((((Shell)Application.Current.MainPage).CurrentItem.CurrentItem.CurrentItem as IShellContentController).Page as TabbedPage).Children[0]).BindingContext as MyReservationListViewModel).MyTripPastRefreshListCommand.Execute(null);
                                }
                            }
                            else
                            {
                                // This fallback uses the top page of the navigation stack as the
                                // TabbedPage and always selects the second tab and runs the future
                                // refresh, whatever Item2 holds.
                                if ((Navigation.NavigationStack.LastOrDefault() as TabbedPage).CurrentPage != null)
                                {
                                    (Navigation.NavigationStack.LastOrDefault() as TabbedPage).CurrentPage = (Navigation.NavigationStack.LastOrDefault() as TabbedPage).Children[1];
                                    ((Navigation.NavigationStack.LastOrDefault() as TabbedPage).CurrentPage.BindingContext as MyReservationListViewModel).MyTripFutureRefreshListCommand.Execute(null);

                                }
                            }
                        }

                        else
                        {
                            await PageService.GetPageServiceInstance.OnPushAsync(new MyReservationListPage(false));
                        }

                    }
                    else
                    {
                        // A null message shows no toast, so a failed save with no text ends
                        // silently.
                        if (result.Item1 != null)
                        {
                            result.Item1.ToToast(ToastNotificationType.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry is tagged with the view model's full type name.
                ex.ErrorLog(this.GetType().FullName);
            }
        }
    }
}
