/*
 * Holds the lounge search criteria, which are sent as form fields named after these upper-case
 * properties; two of them are marked required.
 */
using DallaVex.Shared;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace DallaVex.Models.Lounge_Finder
{
    public class LoungeSearchReqModel
    {
        public string ARRIVALAIRPORTCODE { get; set; }
        /// <summary>
        /// Required is only a data annotation, so it is enforced only where code runs validation on
        /// this model.
        /// </summary>
        [System.ComponentModel.DataAnnotations.RequiredAttribute]
        public string CALLINGAIRLINE { get; set; }
        public string CLASSOFSERVICE { get; set; }
        [System.ComponentModel.DataAnnotations.RequiredAttribute]
        public string DEPARTUREAIRPORTCODE { get; set; }
        public string FFPAIRLINECODE { get; set; }
        public string FFPTIERLEVEL { get; set; }
        public string OPERATINGAIRLINECODE { get; set; }
        public string PAIDMEMBERSHIPCARD { get; set; }
        public string STARTIERLEVEL { get; set; }
        /// <summary>
        /// The filter flags are strings rather than booleans, so their exact text is what gets
        /// sent.
        /// </summary>
        public string FILTERCONTRACTLOUNGES { get; set; }
        public string FILTEROWNLOUNGES { get; set; }
    }
}
