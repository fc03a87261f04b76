using System.ComponentModel.DataAnnotations;

namespace DallaVex.Shared
{
    /// <summary>
    /// Letters and spaces only. An empty value passes; [Required] decides whether one must be given.
    /// </summary>
    public class LetterOnlyAttribute : RegularExpressionAttribute
    {
        public LetterOnlyAttribute() : base("^[a-zA-Z ]*$")
        {
            base.ErrorMessage = Resources.ValueMustContainOnlyLetters;
        }
    }
}
