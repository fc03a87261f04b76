/*
 * Request and response models for e-mailing boarding passes and for checking whether an e-mail
 * address is present.
 */
using System.Collections.Generic;

namespace DallaVex.CheckIn
{
    public class EmailBoardingPassRequest
    {
        public string pnr { get; set; }
        public int CheckInType { get; set; }
        public string LastName { get; set; }
        public string  email { get; set; }
        public List<DallaVex.Shared.PersonNames> personNames { get; set; }
        /// <summary>
        /// A field, not a property, set to an empty dictionary so callers can add entries without a
        /// null check.
        /// </summary>
        public Dictionary<string, string> emailandNames = new Dictionary<string, string>();
    }

    public class EmailBoardingPassResponse : DallaVex.Shared.OperationResult
    {
        public string Status { get; set; }
        public int Sentitems { get; set; }
    }
    public class CheckEmailAddressResponse : DallaVex.Shared.OperationResult
    {
        /// <summary>
        /// Property to hold IsEmail Present or not
        /// </summary>
        public bool isEmailFound { get; set; }

        public bool isInfantOrChild { get; set; }

        public List<string> passgernames { get; set; }

        public CheckEmailAddressResponse()
        {
            // Starts the name list empty so it is never null on a new response.
            passgernames = new List<string>();
        }
    }
}
