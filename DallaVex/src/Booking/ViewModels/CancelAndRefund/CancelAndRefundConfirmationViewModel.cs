/*
 * Drives the final confirm step of a booking cancellation: CancelAndRefundConfirmation sends a
 * confirm request that carries the Sabre cookies held in CookieDataRequest, then turns the reply
 * into bindable text and flags. On a Success status it formats the refund total and currency and
 * picks success or failure from cancellationStatus. On a non-success status, an exception, or (for
 * the flags only) a non-cancelled status, it fills Message, MessageIsNotNull and the
 * IsCancelSuccess/IsNotCancelSuccess pair so the page can show the error. The close command asks
 * the user to confirm and then pops to the root page.
 */
using DallaVex.Booking.Abstractions.CancelAndRefund;
using DallaVex.Booking.Models;
using DallaVex.Booking.Models.CancelAndRefund;
using DallaVex.Booking.Models.CancelAndRefund.Cancellation;
using DallaVex.Booking.Models.CancelAndRefund.Confirmation;
using DallaVex.Booking.Services.CancelAndRefund;
using DallaVex.Booking.UI.Pages.CancelAndRefund;
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Booking.ViewModels.CancelAndRefund
{
    /// <Summary>
    /// ViewModel for Confirmation else Step 4
    /// </Summary>
    public class CancelAndRefundConfirmationViewModel : BaseViewModel
    {
        /// <summary>
        /// Created in the constructor around a new ApiCancelAndRefundService; every instance gets
        /// its own service pair.
        /// </summary>
        CancelAndRefundService cancelAndRefundService;
        /// <summary>
        /// Filled only when the confirm call reports Success; on any other outcome it keeps its
        /// previous value, null on a fresh instance.
        /// </summary>
        public List<Models.CancelAndRefund.Confirmation.RefundTarget> refundTargets;

        public string _PNR;
        public string PNR
        {
            get { return _PNR; }
            set
            {
                _PNR = value;
                SetPropertyChanged(nameof(PNR));
                ValidateProperty(value);
            }
        }
        public string _authentication;
        public string Authentication
        {
            get { return _authentication; }
            set
            {
                _authentication = value;
                SetPropertyChanged(nameof(Authentication));
                ValidateProperty(value);
            }
        }

        public CancelAndRefundCancelResponse cancelAndRefundCancelResponse;
        public CancelAndRefundCancelResponse CancelAndRefundCancelResponse
        {
            get { return cancelAndRefundCancelResponse; }
            set
            {
                cancelAndRefundCancelResponse = value;
                SetPropertyChanged(nameof(CancelAndRefundCancelResponse));
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Must be set before CancelAndRefundConfirmation runs, because its SabreCookies are copied
        /// into the confirm request; a null value throws there and ends in the catch block as a
        /// failure.
        /// </summary>
        public CookieSabreDataRequest cookieSabreDataRequest;
        //To send cookiessabre request
        public CookieSabreDataRequest CookieDataRequest
        {
            get { return cookieSabreDataRequest; }
            set
            {
                cookieSabreDataRequest = value;
                SetPropertyChanged(nameof(CookieSabreDataRequest));
                ValidateProperty(value);
            }
        }

        public string flightCanceledSuccessfully;
        public string FlightCanceledSuccessfully
        {
            get { return flightCanceledSuccessfully; }
            set
            {
                flightCanceledSuccessfully = value;
                SetPropertyChanged(nameof(FlightCanceledSuccessfully));
                ValidateProperty(value);
            }
        }

        public string flightCancelationConfirmationDesc;
        public string FlightCancelationConfirmationDesc
        {
            get { return flightCancelationConfirmationDesc; }
            set
            {
                flightCancelationConfirmationDesc = value;
                SetPropertyChanged(nameof(FlightCancelationConfirmationDesc));
                ValidateProperty(value);
            }
        }

        public string priceCurrency;
        public string PriceCurrency
        {
            get { return priceCurrency; }
            set
            {
                priceCurrency = value;
                SetPropertyChanged(nameof(PriceCurrency));
                ValidateProperty(value);
            }
        }

        public string refundSummary;
        public string RefundSummary
        {
            get { return refundSummary; }
            set
            {
                refundSummary = value;
                SetPropertyChanged(nameof(RefundSummary));
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// After a confirm call that gets a reply or throws, this and IsNotCancelSuccess always
        /// hold opposite values; both stay false until then, and an offline return leaves them
        /// unchanged.
        /// </summary>
        public bool isCancelSuccess;      
        public bool IsCancelSuccess
        {
            get { return isCancelSuccess; }
            set
            {
                isCancelSuccess = value;
                SetPropertyChanged(nameof(IsCancelSuccess));
                ValidateProperty(value);
            }
        }

        public bool isNotCancelSuccess;
        public bool IsNotCancelSuccess
        {
            get { return isNotCancelSuccess; }
            set
            {
                isNotCancelSuccess = value;
                SetPropertyChanged(nameof(IsNotCancelSuccess));
                ValidateProperty(value);
            }
        }
        public string message;
        public string Message
        {
            get { return message; }
            set
            {
                message = value;
                SetPropertyChanged(nameof(Message));
                ValidateProperty(value);
            }
        }
        /// <summary>
        /// Recomputed from Message on the failure paths; the success path assigns Message but
        /// leaves this flag as it was.
        /// </summary>
        public bool messageIsNotNull;
        public bool MessageIsNotNull
        {
            get { return messageIsNotNull; }
            set
            {
                messageIsNotNull = value;
                SetPropertyChanged(nameof(MessageIsNotNull));
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Only the close command is created here; both outcome flags start false so neither result
        /// panel shows before the confirm call.
        /// </summary>
        public CancelAndRefundConfirmationViewModel() 
        {
            IApiCancelAndRefundService apiService = new ApiCancelAndRefundService();
            cancelAndRefundService = new CancelAndRefundService(apiService);
            OnCloseButtonClickedCommand = new Command(() => CloseButton_Clicked());
            IsCancelSuccess = false; IsNotCancelSuccess = false;
        }

        public System.Windows.Input.ICommand BackCommand { get; private set; }
        public System.Windows.Input.ICommand NextCommand { get; private set; }
        public System.Windows.Input.ICommand OnCloseButtonClickedCommand { get; private set; }

        /// <Summary>
        /// 14,15
        /// Sends the cancellation confirmation request
        /// </Summary>
        internal async Task<CancelAndRefundConfirmResponse> CancelAndRefundConfirmation()
        {
            // Stays the returned object only on the success path; early exits return their own
            // fresh instances.
            CancelAndRefundConfirmResponse response = new CancelAndRefundConfirmResponse();
            try
            {
                //For Network State Changed
                if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Offline: a network message is shown and an empty response is returned
                    // without touching any flags or text.
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return new CancelAndRefundConfirmResponse();
                }

                // confirm=true with a fresh cookie wrapper, so only the SabreCookies value of
                // CookieDataRequest reaches the service.
                CancelAndRefundConfirmRequest request = new CancelAndRefundConfirmRequest()
                {
                    confirm=true,
                    cookieSabreDataRequest = new CookieSabreDataRequest()
                    {
                        SabreCookies = CookieDataRequest.SabreCookies
                    }
                };
                
                // Sent with user-initiated priority and a fixed authorization header string.
                response = await cancelAndRefundService.ConfirmationAsync(Fusillade.Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                // Status is compared, case-sensitively, with the enum member's name text, so only
                // a StatusAPI of exactly "Success" takes the success branch.
                if (response.StatusAPI != Enum.GetName(typeof(OperationStatus), OperationStatus.Success))
                {
                    // Message is preferred over MessageAPI and written back into MessageAPI, so
                    // the caller and the bound Message show the same text; if both are null,
                    // Message stays null and MessageIsNotNull becomes false.
                    Message = response.MessageAPI = response?.Message ?? response?.MessageAPI;
                    MessageIsNotNull = Message != null;
                    IsNotCancelSuccess = true; IsCancelSuccess = false;                    
                    return response;
                }                     
                else
                {
                    refundTargets = response.refundTargets;
                    
                    //Get the Total Refund amount and currency code
                    if (response?.totalRefund?.subElements != null)
                    {
                        // Scans every sub-element, but stops at the first REFUND_SUMMARY entry
                        // that has a price.
                        foreach (var subElements in response?.totalRefund?.subElements)
                        {
                            // Only the first entry of the first alternative list is read; elements
                            // whose price has no alternatives or an empty first list are skipped
                            // and do not change PriceCurrency.
                            if (subElements.price?.alternatives?.Count > 0 && subElements.price.alternatives[0]?.Count > 0)
                            {
                                // Overwritten by each qualifying element, so after the loop it
                                // holds the currency of the REFUND_SUMMARY element or, if none
                                // matched, of the last element with a price.
                                PriceCurrency = subElements.price?.alternatives[0][0]?.currency;                            
                                if (subElements.label == "REFUND_SUMMARY")
                                {
                                    // Amount is shown with two decimals then the currency: an
                                    // amount of 125.5 in EUR gives "125.50 EUR", and a null amount
                                    // gives "0.00 EUR".
                                    RefundSummary=string.Format("{0:0.00} {1}", subElements.price?.alternatives[0][0]?.amount??0, PriceCurrency);
                                    break;
                                }
                            }
                        }
                    }

                    // Set from MessageAPI whether or not the status below is CANCELLED.
                    FlightCancelationConfirmationDesc = response.MessageAPI;

                    // Upper-casing lets "Cancelled" or "cancelled" match; a null
                    // cancellationStatus compares as not equal and goes to the failure branch.
                    if (response.cancellationStatus?.ToUpper() == "CANCELLED")
                    {
                        IsCancelSuccess = true;
                        IsNotCancelSuccess = false;          
                        Message = response.MessageAPI;
                    }
                    else
                    {
                        // Same preference as above: Message if present, else MessageAPI, with the
                        // result also stored back in MessageAPI.
                        Message = response.MessageAPI = response?.Message ?? (response.MessageAPI = response?.MessageAPI);
                        MessageIsNotNull = Message != null;
                        IsCancelSuccess = false;
                        IsNotCancelSuccess = true;
                    }
                }
            }               
            catch (Exception ex)
            {
                // Any exception, including a null CookieDataRequest, becomes a failure whose text
                // is the exception message.
                Message = ex.Message;
                MessageIsNotNull = Message != null;
                IsCancelSuccess = false;
                IsNotCancelSuccess = true;
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                // The caller gets a fresh response carrying only the exception text in MessageAPI,
                // not the partially filled one.
                return new CancelAndRefundConfirmResponse() { MessageAPI = ex.Message };
            }
            return response;
        }  

        /// <Summary>
        /// Close button
        /// </Summary>
        private async void CloseButton_Clicked()
        {
            // Navigation to the root page happens only when the user picks Yes; No leaves the
            // stack unchanged.
            bool alertConfirmed = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YouWillBeRedirectedToHomePage, Resources.Yes, Resources.No);
            if (!alertConfirmed) return;
            await PageService.GetPageServiceInstance.OnPopToRoot();
        }
    }

}
