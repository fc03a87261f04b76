using System.ComponentModel.DataAnnotations;

namespace DallaVex.Shared
{
    /// <summary>
    /// The loyalty enrolment password: at least 8 characters, holding at least one letter and one
    /// digit. An empty value passes; [Required] decides whether one must be given.
    /// </summary>
    public class SelroRiaEnrollPasswordAttribute : RegularExpressionAttribute
    {
        public SelroRiaEnrollPasswordAttribute() : base("^(?=.*[A-Za-z])(?=.*[0-9]).{8,}$")
        {
            base.ErrorMessage = Resources.PasswordMustContainLettersAndDigits;
        }
    }
}
