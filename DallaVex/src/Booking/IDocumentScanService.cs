/*
 * Credit card scan entry point that adds a Fusillade Priority to the scan request and token.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IDocumentScanService
    {
        Task<CreditCardScanResponse> GetCreditCardScannerAsync(Priority priority, CreditCardScanRequest creditCardScanRequest, string authorization);
    }
}
