/*
 * Plain data for one transit voucher card. The view model below fills one per eligible passenger,
 * and the view binds to it.
 */
namespace DallaVex.CheckInUpgrade
{
    using DallaVex.Shared;

    public class HotelVoucher
    {
        public string passsengerFullName { get; set; }

        public string HotelName { get; set; }

        public string LastName { get; set; }

        public string ArrivedForm { get; set; }

        public string ArrivedFormName { get; set; }

        public string DepartedTo { get; set; }

        public string DepartedToName { get; set; }

        public string BusPickUPTime { get; set; }

        public string BordingTime { get; set; }

        public string periodofStay { get; set; }

        /// <summary>
        /// Holds HTML markup, not raw bytes. The view model stores an img tag wrapping the base64
        /// barcode here, or a single space when there is no image.
        /// </summary>
        public string byteImage { get; set; }

        public string servicesCall { get; set; }

        public string servicesMeal { get; set; }

        public string EvisaNumber { get; set; }

        public string BarcodeBase64 { get; set; }

        public double PlanIconRotation { get; set; }

        public bool IsEvisa { get; set; }

        public string MoreUri { get; set; }

        /// <summary>
        /// Evaluated once per instance from the current screen width, minus a 40-unit margin.
        /// </summary>
        public double WidthRequest { get; set; } = Settings.Current.ScreenWidth - 40;
    }
}
