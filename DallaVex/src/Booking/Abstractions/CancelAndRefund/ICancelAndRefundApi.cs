/*
 * Declares a Refit client for the flight refund service. Initialization is a GET whose pnr
 * argument has no attribute, so Refit sends it as a query-string parameter. Every other call posts
 * its request model as the JSON body. Each call passes the supplied string as the Authorization
 * header, and each returns its own response model.
 */
using DallaVex.Booking.Models.CancelAndRefund;
using DallaVex.Booking.Models.CancelAndRefund.Cancellation;
using DallaVex.Booking.Models.CancelAndRefund.Confirmation;
using DallaVex.Booking.Models.CancelAndRefund.FareRule;
using DallaVex.Booking.Models.CancelAndRefund.Init;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking.Abstractions.CancelAndRefund
{
    public interface ICancelAndRefundApi
    {
        /// <summary>
        /// The route repeats the segment Initalize as it stands, and the server must match that
        /// exact path.
        /// </summary>
        [Get("/flightrefund-refundapi/V1.0/api/Initalize/Initalize")]
        Task<CancelAndRefundInitResponse> Initialization(string pnr, [Header("Authorization")] string authorization);

        [Post("/flightrefund-refundapi/V1.0/api/Cancellation/Cancellation")]
        Task<CancelAndRefundCancelResponse> Cancellation([Body] CancelAndRefundCancelRequest cancelAndRefundCancelRequest, [Header("Authorization")] string authorization);

        [Post("/flightrefund-refundapi/V1.0/api/Confirm/Confirm")]
        Task<CancelAndRefundConfirmResponse> Confirmation([Body] CancelAndRefundConfirmRequest cancelAndRefundConfirmRequest, [Header("Authorization")] string authorization);

        [Post("/flightrefund-refundapi/V1.0/api/Availability/Search")]
        Task<CancelAndRefundFareRulesResponse> FareRules([Body] CancelAndRefundFareRulesRequest cancelAndRefundFareRulesRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// RefundLog and RefundPaxContact both post to the CustomRefund controller and differ only
        /// in the final route segment.
        /// </summary>
        [Post("/flightrefund-refundapi/V1.0/api/CustomRefund/refund")]
        Task<RefundLogResponse> RefundLog([Body] RefundLogRequest refundLogRequest, [Header("Authorization")] string authorization);
        
        [Post("/flightrefund-refundapi/V1.0/api/CustomRefund/RefundPaxContact")]
        Task<RefundPaxContactResponse> RefundPaxContact([Body] RefundPaxContactRequest refundPaxContactRequest, [Header("Authorization")] string authorization);

    }
}
