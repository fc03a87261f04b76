using System.ComponentModel.DataAnnotations;

namespace DallaVex.Shared
{
    /// <summary>
    /// A phone number: 6 to 15 digits, with an optional leading +. An empty value passes; [Required] decides whether one must be given.
    /// </summary>
    public class PhoneNumberAttribute : RegularExpressionAttribute
    {
        public PhoneNumberAttribute() : base("^\\+?[0-9]{6,15}$")
        {
            base.ErrorMessage = Resources.PleaseProvideAValidPhoneNumber;
        }
    }
}
