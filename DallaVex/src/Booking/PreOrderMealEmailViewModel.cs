/*
 * Collects an email address for a meal pre-order and submits the held PreOrderRequest through the
 * pre-order meal service, either with that address written into it or, through the
 * continue-without command, as it stands. Both command handlers follow one flow: check
 * connectivity, call SaveSelectedMealAsync while a HUD is alive, and treat the save as confirmed
 * only when the API-level status and every per-item status match. On success they show a
 * confirmation and navigate back; on failure they show the first non-completed item's message, the
 * API message or a generic error. Exceptions are logged rather than rethrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class PreOrderMealEmailViewModel : BaseViewModel
    {
        string email;
        IPreOrderMealService PreOrderMealService;
        IApiPreOrderMealService apiPreOrderMealService;
        /// <summary>
        /// Request that both commands submit; the constructor starts it as an empty
        /// PreOrderRequest, and the public setter lets it be replaced before either command runs.
        /// </summary>
        PreOrderRequest preOrderRequestSave;

        [System.ComponentModel.DataAnnotations.Display(Name = nameof(Resources.Email), ResourceType = typeof(Resources))]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceName = nameof(Resources.EmailAddressIsRequired), ErrorMessageResourceType = typeof(Resources))]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.EmailAddress)]
        [Email]
        public string Email
        {

            get { return email; }
            set
            {

                email = value;
                SetPropertyChanged();
                // Validation runs after each assignment so that HasErrors reflects the current
                // value by the time the send command checks it; the Required and Email attributes
                // above supply the rules.
                ValidateProperty(Email, nameof(Email));


            }
        }

        public bool IsFromTicket { get; set; }


        public ICommand EmailConfirmAndSendCommand { get; private set; }
        public ICommand ContinueWithoutCommand { get; private set; }


        public PreOrderRequest PreOrderRequestSave
        {
            get => preOrderRequestSave;
            set
            {
                preOrderRequestSave = value;
                SetPropertyChanged();
            }
        }

        public PreOrderMealEmailViewModel()
        {
            apiPreOrderMealService = new ApiPreOrderMealService(null);
            // Every save goes through PreOrderMealService, which is given the API service built on
            // the line before.
            PreOrderMealService = new PreOrderMealService(apiPreOrderMealService);

            preOrderRequestSave = new PreOrderRequest();

            // Command takes a plain action, so no caller observes the returned task; each handler
            // therefore catches and logs its own exceptions.
            this.EmailConfirmAndSendCommand = new Command(async () => await EmailConfirmAndSend_Clicked());
            this.ContinueWithoutCommand = new Command(async () => await ContinueWithOut_Clicked());

        }

        private async Task EmailConfirmAndSend_Clicked()
        {

            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                // The empty check also covers an Email that was never assigned, in which case the
                // setter's validation has not run and HasErrors alone would not block the send.
                if (HasErrors || string.IsNullOrEmpty(Email))
                {
                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.EmailAddressIsRequired);
                    return;
                }
                if (PreOrderRequestSave != null)
                {
                    // Writes the address onto each passenger entry as well as the contact field,
                    // so the saved request carries it at both levels.
                    PreOrderRequestSave?.SaveMealReq.ForEach(pax => pax.PaxEmail = Email);
                    PreOrderRequestSave.PaxContactEmail = Email;
                    // The HUD is disposed when the using block ends, including on an early exit or
                    // an exception from the save call, so it lasts only as long as the request.
                    using (var h = new HUD())
                    {
                        var saveMealResult = await PreOrderMealService.SaveSelectedMealAsync(Priority.UserInitiated, PreOrderRequestSave, "Bearer OAUTH-TOKEN");
                        // Overall success needs a result whose StatusAPI equals the name of
                        // OperationStatus.MtoCompleted, ignoring case; for example "mtocompleted"
                        // passes, while a null result or any other status goes to the else branch.
                        if (saveMealResult != null && string.Equals(saveMealResult.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.MtoCompleted), StringComparison.OrdinalIgnoreCase))
                        {
                            // Success is taken as no operation result reporting a status other
                            // than Completed; a null Operationresults counts as having none.
                            if (!(saveMealResult?.Operationresults?.Any(status => !string.Equals(status.Status, Enum.GetName(typeof(OperationStatus), OperationStatus.Completed), StringComparison.OrdinalIgnoreCase)) ?? false))
                            {
                                await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Confirmation, Resources.YourMealSelectionIsConfirmed, Resources.Ok);
                                // When the global flag is set, two pages are popped off the stack;
                                // otherwise navigation returns all the way to the root page.
                                if (PreOrderMealGlobalVariables.GetGlobalVariables.IsFromticket)
                                {
                                    await PageService.GetPageServiceInstance.OnPopAsync();
                                    await PageService.GetPageServiceInstance.OnPopAsync();
                                }
                                else
                                {
                                    await PageService.GetPageServiceInstance.OnPopToRoot();
                                }

                            }
                            else
                            {
                                // This branch is reached only when Any found a non-completed item,
                                // so Operationresults is non-null here and FirstOrDefault returns
                                // that first failing item, whose message is shown.
                                AppUserFreindlyMessage.StatusNotOkMessage(saveMealResult?.Operationresults.Where(status => !string.Equals(status.Status, Enum.GetName(typeof(OperationStatus), OperationStatus.Completed), StringComparison.OrdinalIgnoreCase)).FirstOrDefault().Message);
                            }
                        }
                        else
                        {

                            // Without a confirmed API status, the API-level message is preferred,
                            // and the generic retry message is the fallback, which also covers a
                            // null saveMealResult.
                            if (saveMealResult?.MessageAPI != null)
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage(saveMealResult.MessageAPI);

                            }
                            else
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage(Resources.ErrorHasOccuredPleaseTryAgain);
                            }
                        }
                    }
                }

            }
            catch (Exception exe)
            {
                // Exceptions are only logged with the type names; the user sees no message for
                // them.
                Utility.ErrorLog<string>(exe, GetType().FullName, GetType().Name);
            }

        }

        /// <summary>
        /// Submits PreOrderRequestSave without writing an email into it or checking validation;
        /// otherwise the save, the result checks and the navigation match
        /// EmailConfirmAndSend_Clicked.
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

                using (var h = new HUD())
                {
                    var saveMealResult = await PreOrderMealService.SaveSelectedMealAsync(Priority.UserInitiated, PreOrderRequestSave, "Bearer OAUTH-TOKEN");
                    if (saveMealResult != null && string.Equals(saveMealResult.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.MtoCompleted), StringComparison.OrdinalIgnoreCase))
                    {
                        if (!(saveMealResult?.Operationresults?.Any(status => !string.Equals(status.Status, Enum.GetName(typeof(OperationStatus), OperationStatus.Completed), StringComparison.OrdinalIgnoreCase)) ?? false))
                        {
                            await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Confirmation, Resources.YourMealSelectionIsConfirmed, Resources.Ok);
                            if (PreOrderMealGlobalVariables.GetGlobalVariables.IsFromticket)
                            {
                                await PageService.GetPageServiceInstance.OnPopAsync();
                                await PageService.GetPageServiceInstance.OnPopAsync();
                            }
                            else
                            {
                                await PageService.GetPageServiceInstance.OnPopToRoot();
                            }

                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(saveMealResult?.Operationresults.Where(status => !string.Equals(status.Status, Enum.GetName(typeof(OperationStatus), OperationStatus.Completed), StringComparison.OrdinalIgnoreCase)).FirstOrDefault().Message);
                        }
                    }
                    else
                    {
                        if (saveMealResult?.MessageAPI != null)
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(saveMealResult.MessageAPI);

                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.ErrorHasOccuredPleaseTryAgain);
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                Utility.ErrorLog<string>(exe, GetType().FullName, GetType().Name);
            }
        }


        private void ConvertPreOrderRequestBackSaveMealPaxEmailAsync(SaveMealReq pax)
        {
            // Sets one passenger entry's email to the current Email value, the same assignment the
            // send handler applies to each entry in its loop.
            pax.PaxEmail = Email;
        }

    }
}
