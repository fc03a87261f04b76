
/*
 * Holds the values for one transaction request: client and account IDs, transaction IDs, callback
 * and accept URLs, amounts kept as text, and the customer's contact and country details.
 */
namespace DallaVex.Shared.Interface.mPoint
{
    public class mPointAppConstants
    {
        public string Url;
        public int ClientID;
        public int AccountID;
        public string TrnxId1;
        public string TrnxId2;
        public string CallbackUrl;
        public string AcceptUrl;
        public string TotalAmount;
        public int CountryCode;
        public string Mobile;
        public string Email;
        /// <summary>
        /// CustomerReferenceId and EuaId start with fixed default strings and keep them unless a
        /// caller assigns new ones.
        /// </summary>
        public string CustomerReferenceId = "custrefid123";
        public string TotalAmountCurrency;
        public string PNR;
        public string EuaId = "eua-id";
        /// <summary>
        /// Read from Settings.Current.Language when each instance is created, so a later language
        /// change does not update instances that already exist.
        /// </summary>
        public string Language = Settings.Current.Language;
        public string CountryName;
        public string CountryPhoneName;
        public string CountryPhoneCode;
        public string TotalAmountForDisplay;
    }
}
