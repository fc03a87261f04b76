/*
 * Validation state for a control: ShowErrorMessage can be set, while the error state is read-only.
 */
namespace DallaVex.Shared
{
    public interface IControlValidation
    {
        bool HasError { get; }
        string ErrorMessage { get; }

        bool ShowErrorMessage { get; set; }
    }
}
