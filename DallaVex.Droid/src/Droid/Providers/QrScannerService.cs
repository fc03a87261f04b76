using System.Threading.Tasks;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.Providers.QrScannerService))]

namespace DallaVex.Droid.Providers
{
    /// <summary>
    /// Reads a code with the phone's camera (ZXing.Net.Mobile's scanner); the text read, or null
    /// when the scan is cancelled.
    /// </summary>
    public class QrScannerService : IQrScannerService
    {
        public async Task<string> ScanAsync()
        {
            var result = await new ZXing.Mobile.MobileBarcodeScanner().Scan();
            return result?.Text;
        }
    }
}
