/*
 * Models the payment options response for check-in: PaymentOptionResponseCheckin extends the
 * shared OperationResult with one Payment, which lists payment products and carries card payment
 * details and an Amount.
 */
using System.Collections.Generic;

namespace DallaVex.CheckIn
{
    public class PaymentOptionResponseCheckin : DallaVex.Shared.OperationResult
    {
        public Payment Payment { get; set; }
    }

    public class Payment
    {
        public List<PaymentProduct> PaymentProducts { get; set; }
        public string Id { get; set; }
        public string FormOfPaymentType { get; set; }
        public string Status { get; set; }
        public Amount Amount { get; set; }
        /// <summary>
        /// Points, PaymentComponent and PaymentInfo.Amount are typed as object, so no structure is
        /// enforced on what they hold.
        /// </summary>
        public object Points { get; set; }
        public PaymentCardPayment PaymentCardPayment { get; set; }
        public object PaymentComponent { get; set; }
    }

    public class PaymentProduct
    {
        public PaymentInfo PaymentInfo { get; set; }
        public List<string> ProductType { get; set; }
    }

    public class PaymentInfo
    {
        public string PaymentType { get; set; }
        public string PaymentCode { get; set; }
        public bool InstallmentEnabed { get; set; }
        public object Amount { get; set; }
        public string PaymentName { get; set; }
        public string LogoURI { get; set; }
    }
}
