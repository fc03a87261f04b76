using System.ComponentModel.DataAnnotations;

namespace DallaVex.Shared
{
    /// <summary>
    /// A booking reference (PNR): empty, or exactly six letters or digits. An empty value passes; [Required] decides whether one must be given.
    /// </summary>
    public class PNREmptyOrSixDigitOnlyAttribute : RegularExpressionAttribute
    {
        public PNREmptyOrSixDigitOnlyAttribute() : base("^([A-Za-z0-9]{6})?$")
        {
            base.ErrorMessage = Resources.InvalidPNRPNRShouldBeSixDigitLetters;
        }
    }
}
