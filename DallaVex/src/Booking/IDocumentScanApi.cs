/*
 * Refit client for the credit card scan route; it posts a CreditCardScanRequest, sends the token
 * as the Authorization header and asks for JSON back.
 */
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface IDocumentScanApi
    {
        [Post("/FlightExtra/DocumentScannerAPI/V1.0/api/PassportScanner/CreditCard")]
        Task<CreditCardScanResponse> GetCreditCardScan(
                CreditCardScanRequest creditCardScanRequest,
            [Header("Authorization")] string authorization);
    }
}
