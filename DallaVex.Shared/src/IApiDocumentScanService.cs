/*
 * Holds one passport-scan Refit client for each Fusillade priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiDocumentScanService
    {
        IDocumentScanApi Speculative { get; }

        IDocumentScanApi UserInitiated { get; }
        IDocumentScanApi Background { get; }

    }
}
