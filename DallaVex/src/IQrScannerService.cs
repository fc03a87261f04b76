/*
 * Declares an asynchronous scan that returns its result as a string.
 */
using System.Threading.Tasks;

namespace DallaVex
{
   public interface IQrScannerService
    {
        Task<string> ScanAsync();
    }
}
