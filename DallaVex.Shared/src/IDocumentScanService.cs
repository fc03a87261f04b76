/*
 * Passport scan: the service adds a Fusillade priority, and IDocumentScanApi is the Refit POST
 * that sends a PassportScanRequest with an Authorization header and returns the scan response.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;
using DallaVex.Shared.Models;

namespace DallaVex.Shared
{
    public interface IDocumentScanService
    {
        Task<PassportScanResponse> GetPassportScannerAsync(Priority priority, PassportScanRequest passportScanRequest, string authorization);
    }

    [Headers("Accept: application/json")]
    public interface IDocumentScanApi
    {
        [Post("/FlightExtra/DocumentScannerAPI/V1.0/api/PassportScanner/passport")]
        Task<PassportScanResponse> GetPassportScan(PassportScanRequest passportScanRequest, [Header("Authorization")] string authorization);
    }
}
