using System.ComponentModel.DataAnnotations;

namespace DallaVex.Shared
{
    /// <summary>
    /// An email address: name@domain.tld. An empty value passes; [Required] decides whether one must be given.
    /// </summary>
    public class EmailAttribute : RegularExpressionAttribute
    {
        public EmailAttribute() : base("^[A-Za-z0-9._%+\\-]+@[A-Za-z0-9.\\-]+\\.[A-Za-z]{2,}$")
        {
            base.ErrorMessage = Resources.PleaseProvideAValidEmailAddress;
        }
    }
}
