/*
 * Models an installment lookup: the request sends a card code and BIN with cookie data, and the
 * response, built on OperationResult, returns card details, currency and a list of installment
 * options, each of which can be marked as selected.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.Booking.Models.Payment
{
    public class InstallmentsRequest
    {
        public CookieSabreDataRequest CookieSabreDataRequest { get; set; }
        public string cardCode { get; set; }
        public string cardBIN { get; set; }
    }

    public class InstallmentsResponse : OperationResult
    {
        public string cardCode { get; set; }
        public string paymentType { get; set; }
        public string bin { get; set; }
        public string currency { get; set; }
        public List<InstallmentOption> installmentOptions { get; set; }      
    }

    public class InstallmentOption
    {
        /// <summary>
        /// Starts false explicitly; the counts, amounts and rates below are all strings, so any
        /// arithmetic on them needs parsing first.
        /// </summary>
        public bool IsSelected { get; set; } = false;
        public string numberOfMonths { get; set; }
        public string maxOfPayments { get; set; }
        public Dictionary<string, bool> InstallmentIdAndStatus { get; set; }
        public string installmentId { get; set; }
        public string numberOfInstallments { get; set; }
        public string totalPaymentAmount { get; set; }
        public string installmentAmount { get; set; }
        public string interestAmount { get; set; }
        public string interestRate { get; set; }
    }

}
