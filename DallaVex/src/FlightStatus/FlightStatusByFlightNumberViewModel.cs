/*
 * Checks a flight number typed by the user, asks the flight status service for that flight, and
 * opens a tabbed result page when yesterday, today or tomorrow holds at least one flight. The
 * FlightNumber setter trims and validates each edit. The button command then runs a fixed chain of
 * checks: connectivity, full validation, a numeric range test, the service call and the response
 * checks. Each failing step stops the chain with a toast or message, and any exception is logged
 * instead of reaching the view.
 */
using DallaVex.Shared;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Fusillade;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using DallaVex.Booking;
using Plugin.Connectivity;

namespace DallaVex.FlightStatus
{
    public class FlightStatusByFlightNumberViewModel : BaseViewModel
    {
        #region Private Members

        private IFlightStatusService flightStatusService;

        #endregion Private Members

        #region Public Properties

        private string _flightNumber;
        [NumberOnly]
        [Required(ErrorMessageResourceName = "FlightNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLengthAttribute(6, MinimumLength = 1, ErrorMessageResourceName = "StringLengthMustBe6", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "FlightNumber", ResourceType = typeof(Resources))]
        public string FlightNumber
        {
            get => _flightNumber;
            set
            {
                // Trimming happens before the value is stored, so "  123 " is kept and validated
                // as "123" and the 1–6 length limit counts only real characters; null skips the
                // trim so the Required check can report it.
                if (value != null)
                    value = value.Trim();

                SetPropertyChanged(ref _flightNumber, value);
                // Validation runs on the already trimmed value, right after the backing field and
                // change notification are updated.
                ValidateProperty(value);
            }
        }

        #endregion Public Properties

        #region Constructor

        public FlightStatusByFlightNumberViewModel()
        {
            // The lambda awaits the Task-returning handler, so the command runs the whole
            // check-and-request chain asynchronously.
            FlightStatusByFlightNumberButtonClickedCommand = new Command(async () => await FlightStatusByFlightNumberButton_Clicked());
            // The service chain is built inside the constructor, so each view model gets its own
            // FlightStatusService over a new ApiFlightStatusService.
            IApiFlightStatusService iApiFlightStatusService = new ApiFlightStatusService(null);
            this.flightStatusService = new FlightStatusService(iApiFlightStatusService);
        }

        #endregion Constructor

        #region Commands

        public ICommand FlightStatusByFlightNumberButtonClickedCommand { get; private set; }

        #endregion Commands

        #region EventHandlers

        public async Task FlightStatusByFlightNumberButton_Clicked()
        {
            try
            {
                // The connectivity check comes first, so an offline user sees only the network
                // message, not validation errors.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }


                // Validate checks every property before HasErrors is read; on failure the view
                // scrolls to the first invalid field and no request is sent.
                Validate();
                if (HasErrors)
                {
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }

                // A second check after the attribute validation: "12A" fails to parse, "50" parses
                // but is below 100, and both show the same toast, while "1234" passes.
                if (!decimal.TryParse(FlightNumber, out decimal flightNumberDecimal))
                {
                    Resources.FlightNumberMustBeANumberBetween100And999.ToToast(ToastNotificationType.Error);
                }
                else if (!(flightNumberDecimal >= 100 && flightNumberDecimal <= 999999))
                {
                    Resources.FlightNumberMustBeANumberBetween100And999.ToToast(ToastNotificationType.Error);
                }
                else
                {
                    BulkFlightStatusResponse result;
                    using (new HUD())
                    {
                        // The request carries the trimmed FlightNumber string, not the parsed
                        // decimal.
                        result = await flightStatusService.FlightStatusByFlightNumberAsync(Priority.UserInitiated, new FlightStatusByFlightNoReq { FlightNo = FlightNumber }, "Bearer OAUTH-TOKEN");
                    }

                    if (result != null)
                    {
                        if (result.StatusAPI != null)
                        {
                            // The status must equal the name of OperationStatus.SUCCESS, ignoring
                            // case, so "success" and "SUCCESS" both count.
                            if (String.Equals(result.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase))
                            {
                                // The null-conditional chains make a missing day or flight list
                                // count as no flights, so any single day with one or more flights
                                // is enough to navigate.
                                if (result.YesterdayFlightStatusResponse?.flights?.Count > 0 ||
                                    result.TodayFlightStatusResponse?.flights?.Count > 0 ||
                                    result.TomorrowFlightStatusResponse?.flights?.Count > 0)
                                {
                                    // The flight-number search fills the fourth and fifth
                                    // constructor arguments with the result and number, and leaves
                                    // the route arguments null.
                                    var page = new FlightStatusResultTabbedPage(null, null, null, result, FlightNumber);
                                    await PageService.GetPageServiceInstance.OnPushAsync(page);
                                }
                                else
                                {
                                    Resources.ThereIsNoAvailableFlight.ToToast(ToastNotificationType.Error);
                                }
                            }
                            else
                            {
                                // A non-success status passes the service's own message text on to
                                // the user.
                                AppUserFreindlyMessage.StatusNotOkMessage(result.MessageAPI);
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the request or from navigation are only logged here, and the user
                // gets no message from this block.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        #endregion
    }
}
