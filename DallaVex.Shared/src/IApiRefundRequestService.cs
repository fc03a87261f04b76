/*
 * Holds one IRefundRequestApi instance for each request priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiRefundRequestService
    {
        IRefundRequestApi Speculative { get; }

        IRefundRequestApi UserInitiated { get; }
        IRefundRequestApi Background { get; }

    }
}
