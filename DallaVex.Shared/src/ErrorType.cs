/*
 * Error categories numbered 1 to 4, each one lower than its match in ErrorOrSuccessCode, so
 * Transport is 1 where TransportError is 2.
 */
namespace DallaVex.Shared
{
    public enum ErrorType
    {
        Transport = 1,
        Validation = 2,
        Application = 3,
        BusinessLogic = 4
    }
}
