/*
 * Runs the meal pre-order search: the user enters a booking reference and last name, and the
 * search command checks connectivity, validates both fields, and asks the pre-order meal service
 * for the menu. On an OK status with at least one segment offering meals and at least one
 * passenger, the response goes into the shared pre-order globals and the eligible-passenger page
 * is pushed. Every other outcome becomes a user message, picked first by known Message codes, then
 * by the server's MessageAPI text, then a generic error. Exceptions are logged, not shown.
 */
using System;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Plugin.Connectivity;
using Xamarin.Forms;
using System.Linq;
using DallaVex.Shared;
using DallaVex.Booking;

namespace DallaVex
{
    public class PreOrderMealViewModel : BaseViewModel
    {
        /// <summary>
        /// Writing these public fields directly skips the trimming, upper-casing, change
        /// notification and validation that the property setters perform.
        /// </summary>
        public string pnr;
        public string lastName;

        IPreOrderMealService PreOrderMealService;
        IApiPreOrderMealService apiPreOrderMealService;

        [Display(Name = "BookingReference", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "BookingReferenceIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(6, MinimumLength = 6, ErrorMessageResourceName = "ValidBookingReferenceLengthIsSix", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string PNR
        {
            get { return this.pnr; }
            set
            {
                pnr = value;
                // The null check keeps Trim from throwing; a null value is still validated, so the
                // Required rule reports it.
                if (pnr != null)
                {
                    // For example, "  xkqzab " becomes "XKQZAB" before the six-character length
                    // rule is checked.
                    pnr = pnr.Trim().ToUpper();
                }
                // The notification is raised after normalising, so a bound entry shows the
                // upper-cased value.
                base.SetPropertyChanged(nameof(this.PNR));
                // Validation runs against the normalised field, so surrounding spaces do not fail
                // the six-letter length rule.
                ValidateProperty(pnr, nameof(this.PNR));
            }
        }

        [Display(Name = "LastName_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "LastNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(29, MinimumLength = 1, ErrorMessageResourceName = "StringLengthMustBeBetween1And30", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string LastName
        {
            get { return this.lastName; }
            set
            {
                this.lastName = value;
                // Unlike PNR, this setter does not validate; the last name rules are only checked
                // when Validate runs in the search command.
                base.SetPropertyChanged(nameof(this.LastName));
            }
        }
        public ICommand SearchMealCommand { get; set; }

        public PreOrderMealViewModel()
        {
            this.apiPreOrderMealService = new ApiPreOrderMealService(null);
            this.PreOrderMealService = new PreOrderMealService(apiPreOrderMealService);
            // Command does not await the returned task, so SearchMealButtonClicked catches and
            // logs its own exceptions.
            this.SearchMealCommand = new Command(() => this.SearchMealButtonClicked());

            // Each new view model resets the shared pre-order response and request to empty
            // objects, so data from an earlier search is not carried into this one.
            PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse = new MealResponse();
            PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave = new PreOrderRequest();
        }

        async Task SearchMealButtonClicked()
        {
            try
            {
                // The offline check comes before the HUD, so no progress overlay appears when
                // there is no network.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                // The using block disposes the HUD on every exit, including the early returns and
                // a thrown exception.
                using (new HUD())
                {
                    Validate();
                    if (HasErrors)
                    {
                        // Validation failures scroll to the first invalid field and send no
                        // request.
                        ScrollToControlProperty(this.GetFirstInvalidPropertyName);
                        return;
                    }

                    PreOrderMealMenuRequest preOrderMealRequest = new PreOrderMealMenuRequest
                    {
                        PNR = this.PNR,
                        FamilyName = this.LastName
                    };
                    MealResponse response = await this.PreOrderMealService.GetMealMenuAsync(Fusillade.Priority.UserInitiated, preOrderMealRequest, "Bearer OAUTH-TOKEN");

                    // The status must equal the enum name "OK", ignoring case; a null response
                    // skips this branch and falls through to the message checks.
                    if (response != null && string.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                    {
                        // The search only continues if some segment lists at least one meal;
                        // segments with 0 and 2 meals pass, while segments that all have 0 show
                        // the no-meal message.
                        var availableSegmentWithMeal = response.MealsPerSegment.Where(segment => segment.availableMeals.Count > 0).FirstOrDefault();

                        if (availableSegmentWithMeal == null)
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.ThereIsNoAvailableMealForThisBooking);
                            return;
                        }

                        if (response.PaxList.Count > 0)
                        {
                            // The response is stored globally before the page is pushed, so the
                            // eligible-passenger page and later pre-order steps can read it.
                            PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse = response;
                            PreOrderEligiblePaxPage preOrderEligiblePaxPage = new PreOrderEligiblePaxPage(response, PNR);
                            await PageService.GetPageServiceInstance.OnPushAsync(preOrderEligiblePaxPage);
                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.ThereIsNoEligiblePassengerOnThisBooking);
                        }

                    }
                    else if (string.Equals(response?.Message, "FlightNotBusinessClass"))
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.FlightNotBusinessClass);
                        return;
                    }
                    else if (string.Equals(response?.Message, "PNRNotTicketed"))
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.PNRNotTicketed);
                        return;
                    }
                    else if (string.Equals(response?.Message, "NotEuropeFlight"))
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.NotMiddleEastFlight);
                        return;
                    }
                    else if (string.Equals(response?.Message, "EarlyMealOrder"))
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.EarlyMealOrder);
                        return;
                    }
                    else if (string.Equals(response?.Message, "LateMealOrder"))
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.LateMealOrder);
                        return;
                    }
                    else if (string.Equals(response?.Message, "PaxNameNotMatch"))//Please check your pax last name
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.PaxNameNotMatch);
                        return;
                    }
                    else if (string.Equals(response?.Message, "PNRNotFound"))
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.PNRNotFound);
                        return;
                    }
                    else if (response?.MessageAPI != null)
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(response.MessageAPI);
                        return;
                    }
                    else
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.ErrorHasOccuredPleaseTryAgain);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the user sees no message, and the HUD has already been
                // closed by the using block.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }

        }
    }
}
