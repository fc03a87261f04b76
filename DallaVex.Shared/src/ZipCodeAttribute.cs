using System.ComponentModel.DataAnnotations;

namespace DallaVex.Shared
{
    /// <summary>
    /// A zip code: 2 to 15 letters or digits, spaces and dashes allowed inside. An empty value passes; [Required] decides whether one must be given.
    /// </summary>
    public class ZipCodeAttribute : RegularExpressionAttribute
    {
        public ZipCodeAttribute() : base("^[A-Za-z0-9][A-Za-z0-9 \\-]{1,14}$")
        {
            base.ErrorMessage = Resources.InvalidPostalCode;
        }
    }
}
