using System.ComponentModel.DataAnnotations;

namespace DallaVex.Shared
{
    /// <summary>
    /// Digits only. An empty value passes; [Required] decides whether one must be given.
    /// </summary>
    public class NumberOnlyAttribute : RegularExpressionAttribute
    {
        public NumberOnlyAttribute() : base("^[0-9]*$")
        {
            base.ErrorMessage = Resources.ValueMustContainOnlyNumbers;
        }
    }
}
