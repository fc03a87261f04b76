/*
 * Collects email-and-name pairs and asks the boarding-pass email service to send the current
 * reservation's boarding passes to them, then reports the result as a toast. The constructor wires
 * the cancel command to close the modal and builds the service chain once. emailboardingPassAsync
 * first ignores calls while IsBusy is set and checks connectivity. It then builds the request from
 * the shared check-in reservation state and reads the response. On a sent result it picks a
 * message by comparing the sent count with the shared selected-person list and the reservation's
 * passenger count, clears that selection and pops the modal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.CheckIn
{
    public class BoardingPassEmailInputViewModel : BaseViewModel
    {
        /// <summary>
        /// Built once in the constructor and reused for every send request.
        /// </summary>
        IEmailBoardingPassSevice _emailBoardingPassSevice;
        public System.Windows.Input.ICommand OnCancelCommand { get; set; }
        public System.Windows.Input.ICommand Delete_Command { get; set; }
        public System.Windows.Input.ICommand OnGetHOtelVouvherCommand { get; set; }
        public BoardingPassEmailInputViewModel()
        {
            // Cancel only closes the modal page; the shared selected-person list is left as it
            // was.
            OnCancelCommand = new Command(() => { CancelButton_Clicked(); });
            _emailBoardingPassSevice = new EmailBoardingPassService(new ApiEmailBoardingPassService(null));
        }

        /// <summary>
        /// Runs as async void from the command callback, so nothing awaits it and an exception
        /// while popping the modal is not seen by the command.
        /// </summary>
        async void CancelButton_Clicked()
        {
            await PageService.GetPageServiceInstance.OnPopModalAsync();
        }

        /// <summary>
        /// Dictionary entries are passed on unchanged as emailandNames. A null or empty dictionary
        /// makes the call return without sending anything or showing a message. Every failure path,
        /// including a caught exception, shows the try-again toast and leaves the modal open.
        /// </summary>
        public async Task emailboardingPassAsync(Dictionary<string, string> emailAndNamesList)
        {
            // Returns at once while IsBusy is set, so a call made during a running send does
            // nothing.
            if (IsBusy) return;
            try
            {
                using (new Busy(this))
                {
                    // When offline, shows the network message and returns before the HUD appears
                    // or any request is built.
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }
                    using (new HUD())
                    {
                        if (emailAndNamesList != null && emailAndNamesList?.Count > 0)
                        {
                            // Surname of the first passenger in the reservation, or empty if any
                            // link in the chain is missing; it is sent as LastName together with
                            // the record locator as pnr.
                            string lastName = string.Empty;
                            if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?.FirstOrDefault()?.PersonName?.Last != null)
                            {
                                lastName = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?.FirstOrDefault()?.PersonName?.Last;
                            }
                            EmailBoardingPassRequest emailBoardingPassRequest = new EmailBoardingPassRequest()
                            {
                                emailandNames = emailAndNamesList,
                                CheckInType = 2,
                                LastName = lastName,
                                pnr = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.RecordLocator
                            };

                            // Fusillade's UserInitiated priority places this request ahead of
                            // lower-priority traffic.
                            EmailBoardingPassResponse emailBoardingPassResponse = await _emailBoardingPassSevice?.SendEmail(Fusillade.Priority.UserInitiated, emailBoardingPassRequest, "Bearer OAUTH-TOKEN");
                            if (emailBoardingPassResponse != null)
                            {
                                // Success needs two things: StatusAPI must equal the name of
                                // OperationStatus.VALID or CONFIRMED, and Status must be exactly
                                // "Sent". Any other combination shows the generic error toast.
                                if (emailBoardingPassResponse?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.VALID) 
                                    || emailBoardingPassResponse?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.CONFIRMED))
                                {
                                    if (emailBoardingPassResponse?.Status == "Sent")
                                    {

                                        // Message choice by sent count: 3 people selected and
                                        // Sentitems 3 gives the all-addresses message; 2 selected
                                        // in a 4-passenger booking with Sentitems 4 matches the
                                        // second check instead; Sentitems 1 gives the single-pass
                                        // message; any other count gives the plural message.
                                        if (BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList?.Count == emailBoardingPassResponse?.Sentitems)
                                        {
                                            Resources.Theboardingpassesaresenttoalltheemailaddressesfoundinthebooking.ToToast(ToastNotificationType.Success);
                                        }
                                        else if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.BoardingPassResponse?.Reservation?.Passengers?.Passenger?.Count == emailBoardingPassResponse?.Sentitems)
                                        {
                                            Resources.Theboardingpassesaresenttoalltheemailaddressesfoundinthebooking.ToToast(ToastNotificationType.Success);
                                        }
                                        else if (emailBoardingPassResponse?.Sentitems == 1)
                                        {
                                            Resources.boardingpassissentsuccessfully.ToToast(ToastNotificationType.Success);
                                        }
                                        else
                                        {
                                            Resources.boardingpassesaresentsuccessfully.ToToast(ToastNotificationType.Success);
                                        }
                                        // Cleared only after a successful send, so a failed
                                        // attempt keeps the chosen people for another try.
                                        BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList?.Clear();
                                        await PageService.GetPageServiceInstance.OnPopModalAsync(); ;
                                    }
                                    else
                                    {
                                        Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                                    }
                                }
                                else 
                                {
                                    Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                                }

                            }
                            else
                            {

                                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Success);
                // Any exception, including one from the service call, is logged under this type's
                // full name after the toast.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }
}
