/*
 * Models a bank USSD payment option for a booking: the bank name, PNR, currency, amount, a dial
 * code with its description, and a USSD holder whose list gives labelled code elements.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class BankUSSDPayOption
    {
        public string BankName { get; set; }
        public string PNR { get; set; }
        public string Currency { get; set; }
        public string Amount { get; set; }
        public string USSDCode { get; set; }
        public string USSDCodeDescription { get; set; }
        public USSD ussd { get; set; }

    }

    public class USSDElement
    {
        public string Label { get; set; }
        public string Description { get; set; }
    }

    public class USSD
    {
        public List<USSDElement> USSDElement{ get; set; }
    }
}
