/*
 * Exposes the document-scan Refit client through three getters named after Fusillade's priority
 * levels.
 */
using DallaVex.Shared;
using Fusillade;
using Refit;
using System.Net.Http;

namespace DallaVex.Booking
{
    public interface IApiDocumentScanService
    {
        IDocumentScanApi Speculative { get; }
        IDocumentScanApi UserInitiated { get; }
        IDocumentScanApi Background { get; }
    }

}
