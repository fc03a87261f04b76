/*
 * Outcome codes from 1, where Success is 1 and 2 to 5 name kinds of error.
 */
namespace DallaVex.Shared
{
    public enum ErrorOrSuccessCode
    {
        Success = 1,
        TransportError = 2,
        InterfaceError = 3,
        ApplicationError = 4,
        BusinessLogicError = 5
    }
}
