/*
 * Accepts ten digits grouped three, three and four, with optional parentheses and -, . or space
 * separators.
 */
using DallaVex.Shared;
using System.ComponentModel.DataAnnotations;

namespace DallaVex.Shared
{
    public class etPhoneNumberAttribute : RegularExpressionAttribute
    {
        public etPhoneNumberAttribute() : base("^\\(?([0-9]{3})\\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$")
        {
            base.ErrorMessage = Resources.PleaseProvideAValidPhoneNumber;
        }
    }
}
