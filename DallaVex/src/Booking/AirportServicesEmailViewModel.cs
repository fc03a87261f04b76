/*
 * Lets the user send a chosen set of airport services either with an email address or without one.
 * Both commands check connectivity, then send SelectedAirportServices through SelectServiceAsync
 * inside a HUD scope, and handle the response the same way. A success with no "ERROR" item in
 * MyArray shows a confirmation and pops to the root page; any other outcome shows a message.
 * SelectedAirportServices must be assigned before either command runs, because both read its
 * SelectedServiceByPax straight away.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Refit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace DallaVex.Booking
{
    public class AirportServicesEmailViewModel : BaseViewModel
    {
        /// <summary>
        /// Each view model builds its own service wrapper in the constructor, and both commands
        /// send through it.
        /// </summary>
        IAirportServices_Service airportServices_Service;
        public AirportServicesEmailViewModel()
        {         

            airportServices_Service = new AirportServices_Service(new ApiAirportServices_Service(null));

            // Command runs these lambdas without awaiting them, so each handler wraps its whole
            // body in try/catch and logs any exception itself.
            EmailConfirmAndSendCommand = new Command(async () => await EmailConfirmAndSend_Clicked());
            ContinueWithoutCommand = new Command(async () => await ContinueWithOut_Clicked());

        }

        private string email;
        [Display(Name = "Email", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "EmailAddressIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [DataType(DataType.EmailAddress)]
        [Email]
        public string Email
        {
            // Every assignment stores the value, raises the change notification and then runs
            // ValidateProperty against the attributes above; EmailConfirmAndSend_Clicked reads
            // HasErrors before it sends.
            get => email; set
            {
                email = value;
                SetPropertyChanged(nameof(Email));
                ValidateProperty(Email, nameof(Email));
            }
        }
        public bool IsFromTicket { get; set; }

        public ICommand EmailConfirmAndSendCommand { get; private set; }
        public ICommand ContinueWithoutCommand { get; private set; }
        private SelectAirportServiceRequest _selectedAirportService;

        public SelectAirportServiceRequest SelectedAirportServices
        {
            get => _selectedAirportService;
            set
            {
                _selectedAirportService = value;
                SetPropertyChanged(nameof(SelectedAirportServices));
            }
        }

        /// <summary>
        /// Sends SelectedAirportServices exactly as it stands, without copying Email into it.
        /// Order: connectivity check, HUD scope, non-empty passenger list, then send.
        /// </summary>
        private async Task ContinueWithOut_Clicked()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                // The HUD is disposed when the using block exits, whether through a normal end, an
                // early exit or an exception.
                using (new HUD())
                {
                    // A null or empty SelectedServiceByPax never reaches the API; the user is
                    // shown NotYetSelected instead.
                    if (SelectedAirportServices.SelectedServiceByPax != null && SelectedAirportServices.SelectedServiceByPax.Count > 0)
                    {
                        var serializeobj = JsonConvert.SerializeObject(SelectedAirportServices);
                        var response = await airportServices_Service.SelectServiceAsync(Priority.UserInitiated, SelectedAirportServices, "Bearer OAUTH-TOKEN");
                        if (response != null)
                        {
                            // Enum.GetName returns "OK" here, and the comparison ignores case, so
                            // a StatusAPI of "ok" or "Ok" also counts as success.
                            if (String.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                            {
                                var serSerialier = JsonConvert.SerializeObject(response);

                                // A status of OK is not enough on its own: any MyArray item whose
                                // Message, upper-cased, equals "ERROR" (for example "error") turns
                                // the result into a failure.
                                if (!response.MyArray.Any(error => error.Message.ToUpper() == "ERROR"))
                                {
                                  

                                    // The info dialog is awaited before OnPopToRoot, so the pop
                                    // follows the dialog task.
                                    await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Confirmation, Resources.YourLoungeSelectionIsSuccessful + Resources.YouWillReceiveANotificationWhenItIsYourTurn, Resources.Ok);
                                    await PageService.GetPageServiceInstance.OnPopToRoot();
                                }
                                else
                                {
                                  
                                    // Shows the Message text of the first item that matched the
                                    // "ERROR" test.
                                    AppUserFreindlyMessage.StatusNotOkMessage(response.MyArray.Where(error => error.Message.ToUpper() == "ERROR").FirstOrDefault().Message);
                                }
                            }
                            else
                            {
                              
                                // On a non-OK status the server's MessageAPI is preferred, and the
                                // generic retry text is used only when it is null.
                                if (response.MessageAPI != null)
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(response.MessageAPI);
                                }
                                else
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.ErrorHasOccuredPleaseTryAgain);
                                }
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.ErrorHasOccuredPleaseTryAgain);
                        }
                    }
                    else
                    {
                       
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.NotYetSelected);
                    }

                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, with the type's full and short names; the user sees no
                // message on this path.
                Utility.ErrorLog<string>(ex, this.GetType().FullName, this.GetType().Name);
            }
        }
        /// <summary>
        /// Validates the typed address first, then writes it into SelectedAirportServices and
        /// follows the same send-and-report flow as ContinueWithOut_Clicked.
        /// </summary>
        async Task EmailConfirmAndSend_Clicked()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                // The Email rule: sending stops when validation has flagged an error or the field
                // is null or empty, and the EmailAddressIsRequired text is shown.
                if (HasErrors || string.IsNullOrEmpty(Email))
                {
                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.EmailAddressIsRequired);
                    return;
                }
                // The address is written into SelectedAirportServices before the send and stays
                // there whatever the outcome.
                SelectedAirportServices.Email = this.Email;
                using (new HUD())
                {
                    if (SelectedAirportServices.SelectedServiceByPax != null && SelectedAirportServices.SelectedServiceByPax.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(SelectedAirportServices.Email))
                        {
                            var serializeobj = JsonConvert.SerializeObject(SelectedAirportServices);
                            // Response handling here matches ContinueWithOut_Clicked: OK with no
                            // "ERROR" item means success, and otherwise the user sees the first
                            // "ERROR" message, MessageAPI, or the generic text.
                            var response = await airportServices_Service.SelectServiceAsync(Priority.UserInitiated, SelectedAirportServices, "Bearer OAUTH-TOKEN");
                            if (response != null)
                            {
                                if (String.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                                {
                                    var serSerialier = JsonConvert.SerializeObject(response);

                                    if (!response.MyArray.Any(error => error.Message.ToUpper() == "ERROR"))
                                    {
                                       

                                        await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Confirmation, Resources.YourLoungeSelectionIsSuccessful + Resources.YouWillReceiveANotificationWhenItIsYourTurn, Resources.Ok);
                                       
                                        await PageService.GetPageServiceInstance.OnPopToRoot();

                                    }
                                    else
                                    {

                                        AppUserFreindlyMessage.StatusNotOkMessage(response.MyArray.Where(error => error.Message.ToUpper() == "ERROR").FirstOrDefault().Message);
                                    }
                                }
                                else
                                {

                                    if (response.MessageAPI != null)
                                    {
                                        AppUserFreindlyMessage.StatusNotOkMessage(response.MessageAPI);
                                    }
                                    else
                                    {
                                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.ErrorHasOccuredPleaseTryAgain);
                                    }
                                }
                            }
                            else
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage(Resources.ErrorHasOccuredPleaseTryAgain);
                            }
                        }
                        else
                        {
                           
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.EmailIsRequired);
                        }
                    }
                    else
                    {
                        
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.NotYetSelected);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<string>(ex, this.GetType().FullName, this.GetType().Name);
            }
        }
    }
}
