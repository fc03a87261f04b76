/*
 * Request and response models for paying for check-in extras by card. PurchaseRequestCheckin names
 * the extras by id and bundles the card, billing details for authorization, Context3Ds browser
 * data, e-mail recipients, and session and profile data. PurchaseResponseCheckin returns the
 * reservation, per-item results and RemotePaymentDetails, whose redirections carry html or a url
 * beside a transactionId; Pay3DSRequest sends a transactionId and additionalToken with session
 * data.
 */
using System;
using System.Collections.Generic;
using DallaVex.CheckInUpgrade;

namespace DallaVex.CheckIn
{
    #region Request
    public class PurchaseRequestCheckin
    {
        public bool ReturnSession { get; set; }
        /// <summary>
        /// Only string ids are sent; the request carries no price fields.
        /// </summary>
        public List<string> AirExtraIds { get; set; }
        public CreditCard CreditCard { get; set; }
        public AuthorizationDetails AuthorizationDetails { get; set; }
        public Context3Ds Context3Ds { get; set; }
        public List<NotificationRecipient> NotificationRecipients { get; set; }
        public DallaVex.Shared.CookieSabreDataRequest CheckInSabreDataRequest { get; set; }
        public DallaVex.Shared.RiskifiedMemberProfileDetailRequest MemberProfile { get; set; }
        public string RiskifiedOrderId { get; set; }
    }
    public class AuthorizationDetails
    {
        public string SecurityCode { get; set; }
        public Address Address { get; set; }
        public string Email { get; set; }
        public Phone Phone { get; set; }
    }
    public class Address
    {
        public string Street1 { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public string StateProvince { get; set; }
    }
    public class Phone
    {
        public string Number { get; set; }
    }

    /// <summary>
    /// Groups session and browser values (IP address, Accept header, user agent) with a ReturnUrl.
    /// </summary>
    public class Context3Ds
    {
        public string SessionId { get; set; }
        public string AdditionalId { get; set; }
        public string IpAddress { get; set; }
        public string AcceptHeader { get; set; }
        public string UserAgent { get; set; }
        public string ReturnUrl { get; set; }
    }

    public class CreditCard
    {
        public string NameOnCard { get; set; }
        public string TypeCode { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// ExpirationDetails is a single string; no month and year split is enforced.
        /// </summary>
        public string ExpirationDetails { get; set; }
    }
    public class NotificationRecipient
    {
        public string Email { get; set; }
        public string PassengerId { get; set; }
    }
    public class Pay3DSRequest
    {
        public string transactionId { get; set; }
        public string additionalToken { get; set; }
        public DallaVex.Shared.CookieSabreDataRequest checkInSabreDataRequest { get; set; }

    }
    #endregion

    #region Repsonce
    /// <summary>
    /// Outcome fields come from the shared OperationResult base; only purchase data is added here.
    /// </summary>
    public class PurchaseResponseCheckin : DallaVex.Shared.OperationResult
    {
        public Reservation Reservation { get; set; }
        public List<result> Results { get; set; }
        public RemotePaymentDetails remotePaymentDetails { get; set; }
    }
    public class RemotePaymentDetails
    {
        /// <summary>
        /// A list, so more than one redirection can come back, each with a reason, html and url.
        /// </summary>
        public List<Redirection> redirection { get; set; }
        public string transactionId { get; set; }
        public string verificationResult { get; set; }
    }
    public class Redirection
    {
        public DallaVex.CheckInUpgrade.Reason reason { get; set; }
        public string html { get; set; }
        public string url { get; set; }
    }

    public class Payments
    {
        /// <summary>
        /// Wraps a list of the Payment class declared with the payment options response in this
        /// namespace.
        /// </summary>
        public List<Payment> Payment { get; set; }
    }
    public class PaymentCardPayment
    {
        public PaymentCard PaymentCard { get; set; }
        /// <summary>
        /// Most fields are object, so their contents are whatever the caller or deserializer places
        /// there.
        /// </summary>
        public object ApprovalCode { get; set; }
        public object InternetTransactionVerification { get; set; }
        public bool PresentPaymentCardForVerification { get; set; }
        public object DynamicCurrencyConversion { get; set; }
        public object PaymentPlan { get; set; }
        public object BookingIdentifier { get; set; }
        public object TransactionIdentifier { get; set; }
        public object CardReader { get; set; }
        public object AuthorizationResult { get; set; }
    }

    public class PaymentCard
    {
        public object Id { get; set; }
        public string TypeCode { get; set; }
        public object CardType { get; set; }
        public string Number { get; set; }
        public object NameOnCard { get; set; }
        public string ExpirationDetails { get; set; }
    }
    /// <summary>
    /// Each result pairs a list of Status entries with untyped Update and SeatMapRef values.
    /// </summary>
    public class result
    {
        public object Update { get; set; }
        public List<Status> Status { get; set; }
        public object SeatMapRef { get; set; }
    }
    #endregion
}
