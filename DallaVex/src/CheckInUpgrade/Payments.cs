/*
 * Models the payments made in a check-in or upgrade: a Payments wrapper holds a list of Payment
 * entries, each with an amount, a card-payment block and a list of PaymentComponent splits. Every
 * constructor here creates all of its nested objects and lists. A new Payment therefore already
 * has an empty card, currency-conversion, plan, reader and authorization section, even when the
 * form of payment is not a card. Points, counts and exchange rates are strings and are never
 * parsed here.
 */
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class Payments
    {
        public Payments()
        {
            Payment = new List<Payment>();
        }

        public List<Payment> Payment { get; set; }
    }

    public class Payment
    {
        public Payment()
        {
            Amount = new Amount();
            PaymentCardPayment = new PaymentCardPayment();
            PaymentComponent = new List<PaymentComponent>();
        }

        public string Id { get; set; }
        public string FormOfPaymentType { get; set; }
        public string Status { get; set; }
        public Amount Amount { get; set; }
        public string Points { get; set; }
        /// <summary>
        /// Populated whatever FormOfPaymentType says, so code that only wants card payments must
        /// check FormOfPaymentType rather than test this for null.
        /// </summary>
        public PaymentCardPayment PaymentCardPayment { get; set; }
        public List<PaymentComponent> PaymentComponent { get; set; }
    }

    public class PaymentCardPayment
    {
        public PaymentCardPayment()
        {
            PaymentCard = new PaymentCard();
            DynamicCurrencyConversion = new DynamicCurrencyConversion();
            PaymentPlan = new PaymentPlan();
            CardReader = new CardReader();
            AuthorizationResult = new AuthorizationResult();
        }

        public PaymentCard PaymentCard { get; set; }
        /// <summary>
        /// Separate from AuthorizationResult.ApprovalCode; nothing in these classes keeps the two
        /// equal.
        /// </summary>
        public string ApprovalCode { get; set; }
        public string InternetTransactionVerification { get; set; }
        /// <summary>
        /// Defaults to false on a new instance.
        /// </summary>
        public bool PresentPaymentCardForVerification { get; set; }
        public DynamicCurrencyConversion DynamicCurrencyConversion { get; set; }
        public PaymentPlan PaymentPlan { get; set; }
        public string BookingIdentifier { get; set; }
        public string TransactionIdentifier { get; set; }
        public CardReader CardReader { get; set; }
        public AuthorizationResult AuthorizationResult { get; set; }
    }

    public class AuthorizationResult
    {
        public AuthorizationResult()
        {
            ResultCodes = new ResultCodes();
        }

        public string SupplierTransactionId { get; set; }
        public string SupplierId { get; set; }
        public string ResponseCode { get; set; }
        public string ApprovalCode { get; set; }
        public ResultCodes ResultCodes { get; set; }
        public string SupplierResponseCode { get; set; }
        public string MerchantAccountNumber { get; set; }
    }

    public class ResultCodes
    {
        public string Avs { get; set; }
        public string Csc { get; set; }
        public string Cavv { get; set; }
    }

    public class CardReader
    {
        public string DeviceId { get; set; }
        public bool ChipCardIndicator { get; set; }
    }

    public class DynamicCurrencyConversion
    {
        public DynamicCurrencyConversion()
        {
            Amount = new Amount();
            // Amount and OriginalAmount are distinct objects, each created here, so the converted
            // value and the value before conversion can be set separately.
            OriginalAmount = new Amount();
            ExchangeRateInfo = new ExchangeRateInfo();
        }

        public Amount Amount { get; set; }
        public Amount OriginalAmount { get; set; }
        public ExchangeRateInfo ExchangeRateInfo { get; set; }
        public string SupplierIdentifier { get; set; }
    }

    public class ExchangeRateInfo
    {
        /// <summary>
        /// Rate and Margin are strings, so any conversion arithmetic has to parse them first.
        /// </summary>
        public string Rate { get; set; }
        public string Margin { get; set; }
        public string BasedOn { get; set; }
    }

    public class PaymentCard
    {
        public string Id { get; set; }
        public string TypeCode { get; set; }
        public string CardType { get; set; }
        public string Number { get; set; }
        public string NameOnCard { get; set; }
        public string ExpirationDetails { get; set; }
    }

    public class PaymentPlan
    {
        public string BankName { get; set; }
        /// <summary>
        /// Held as a string, so the installment count is not validated here.
        /// </summary>
        public string NumberOfInstallments { get; set; }
    }

    /// <summary>
    /// One share of a Payment, with TicketRef and AirExtraDocumentRef as string references. These
    /// classes do not check that exactly one reference is set, or that the components add up to the
    /// Payment amount.
    /// </summary>
    public class PaymentComponent
    {
        public PaymentComponent()
        {
            Amount = new Amount();
        }

        public string TicketRef { get; set; }
        public string AirExtraDocumentRef { get; set; }
        public Amount Amount { get; set; }
        public string Points { get; set; }
    }
}
