/*
 * Prepares and acts on the transit hotel and e-visa vouchers kept in the check-in global state.
 * PerpereForDisplay reads the hotel-and-e-visa responses there, adds one HotelVoucher per eligible
 * passenger to HotelVoucherList and sets IsMoreUriFound. The bound commands then use the same
 * global responses to save voucher images to the gallery, open the wallet page, email the vouchers
 * or launch the more-info link. Barcodes and voucher images are inflated twice with DecompressByte
 * before they are shown or saved. Failures are logged through Utility.ErrorLog and mostly shown as
 * toasts rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    public class TrasitVisaAndHotelViewModel : BaseViewModel
    {
        private List<HotelVoucher> hotelVoucherList;
        private bool isMoreUriFound;
        private IAirportService _iAirportService;
        private IHotelAndEvisaService _hotelAndEvisaService;

        public List<HotelVoucher> HotelVoucherList
        {
            get { return hotelVoucherList; }
            set
            {
                hotelVoucherList = value;
                SetPropertyChanged("HotelVoucherList");
            }
        }

        /// <summary>
        /// Controls whether the more-info action is offered. PerpereForDisplay sets it when any
        /// voucher carries a MoreUri.
        /// </summary>
        public bool IsMoreUriFound
        {
            get { return isMoreUriFound; }
            set
            {
                isMoreUriFound = value;
                SetPropertyChanged("IsMoreUriFound");
            }
        }

        public ICommand AddToMobileGalleryFileCommand { get; set; }

        public ICommand CloseButtonCommand { get; set; }

        public ICommand AddToMobileWalletCommand { get; set; }

        public ICommand FeelAddisMoreInfoCommand { get; set; }

        public ICommand EmailTransitVoucherCommand { get; set; }

        /// <summary>
        /// Resolved once per view model from the DependencyService global instance. Only the
        /// gallery save uses it.
        /// </summary>
        private IFileSystem Download = DependencyService.Get<IFileSystem>(DependencyFetchTarget.GlobalInstance);

        public AirportsResponse Airports = new AirportsResponse();

        /// <summary>
        /// Wires each command to its handler and starts with an empty voucher list, so
        /// PerpereForDisplay can add to it straight away.
        /// </summary>
        public TrasitVisaAndHotelViewModel()
        {
            AddToMobileGalleryFileCommand = new Command(async () => await AddToMobileGallery_ClickedAsync());
            AddToMobileWalletCommand = new Command(async () => await AddToMobileWalletClicked());
            CloseButtonCommand = new Command(async () => await CloseButton_Clicked());
            FeelAddisMoreInfoCommand = new Command(() => FeelAddisMoreInfo_Clicked());
            // The command parameter supplied by the view is the email address passed to
            // EmailTransitVoucher_Clicked.
            EmailTransitVoucherCommand = new Command<string>(email => EmailTransitVoucher_Clicked(email));
            HotelVoucherList = new List<HotelVoucher>();
            _iAirportService = new AirportService(new ApiService(null));
            _hotelAndEvisaService = new HotelAndEvisaService(new APIHotelAndEvisaService(null));
        }

        /// <summary>
        /// Builds the display list from the global responses and skips passengers eligible for
        /// neither a hotel nor an e-visa. Each call appends to the current list instead of
        /// replacing it. A null passengerDetails makes the foreach throw; the outer catch logs it,
        /// vouchers added so far stay, and IsMoreUriFound keeps its previous value.
        /// </summary>
        public void PerpereForDisplay()
        {
            try
            {
                var responses = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.hotelAndEvisaRespose;
                if (responses != null && responses.Count > 0)
                {
                    foreach (HotelandEvisaResponse response in responses)
                    {
                        foreach (PassengerDetailss passenger in response?.passengerDetails)
                        {
                            if (!passenger.IsHotelEligibile && !passenger.IsevisaEligibile)
                                continue;

                            // The barcode is inflated twice and wrapped as an HTML img tag, and a
                            // null barcode yields a single space. HotelName falls back to a dash,
                            // the full name reads Last/First Middle, and PlanIconRotation is 180
                            // when the app language is Arabic, otherwise 0.
                            var voucher = new HotelVoucher
                            {
                                ArrivedForm = passenger?.FlightDetail?.BoardingFlightPoint,
                                LastName = passenger?.PersonName?.Last,
                                BordingTime = passenger?.FlightDetail?.BoardingTime,
                                BusPickUPTime = passenger?.HotelInfo?.busPickUpTime,
                                byteImage = ConvertToBase64String(DecompressByte(DecompressByte(passenger?.barcode))),
                                DepartedTo = passenger?.FlightDetail?.NextDestinationPoint,
                                EvisaNumber = passenger?.EVisaNumber,
                                HotelName = passenger?.HotelInfo?.HotelName ?? "-",
                                passsengerFullName = passenger?.PersonName?.Last + "/" + passenger?.PersonName?.First + " " + passenger?.PersonName?.Middle,
                                periodofStay = passenger?.HotelInfo?.PeriodofStay,
                                PlanIconRotation = Settings.Current.Language == Enum.GetName(typeof(Language), Language.Arabic) ? 180 : 0,
                                IsEvisa = passenger.IsevisaEligibile,
                                WidthRequest = Settings.Current.ScreenWidth - 40,
                                ArrivedFormName = passenger.FlightDetail?.BoardingFlightAirport?.AirportShortName,
                                DepartedToName = passenger?.FlightDetail?.NextDestinationAirport?.AirportShortName
                            };

                            // The boarding and pick-up strings are rewritten in the Ethiopian
                            // calendar only when this setting is on. Both share one try, so a
                            // parse error on boarding time is logged and skips the pick-up
                            // conversion. Any field that was not converted keeps its original
                            // text.
                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                try
                                {
                                    var formatter = new EthiopianCalendarFormatter();
                                    if (!string.IsNullOrEmpty(voucher.BordingTime))
                                    {
                                        // Every space becomes a dash. A space is then inserted at
                                        // index 11 and the shifted character now at index 12 is
                                        // removed, so the net effect is that the character at
                                        // index 11 turns into a space. The input must be at least
                                        // 12 characters long, or Remove throws and the catch below
                                        // logs it.
                                        var builder = new StringBuilder(voucher.BordingTime.Replace(' ', '-'));
                                        builder.Insert(11, ' ');
                                        builder.Remove(12, 1);
                                        // Parsed with the invariant culture so the result does not
                                        // depend on the device's regional settings.
                                        DateTime boardingTime = Convert.ToDateTime(builder.ToString(), CultureInfo.InvariantCulture);
                                        voucher.BordingTime = formatter.FormatDateTime(boardingTime, boardingTime.Hour, boardingTime.Minute, EthiopianCalendarFormat.ShortDateTime).DateTime;
                                    }
                                    if (!string.IsNullOrEmpty(voucher.BusPickUPTime))
                                    {
                                        // Same rewrite as for the boarding time.
                                        var builder = new StringBuilder(voucher.BusPickUPTime.Replace(' ', '-'));
                                        builder.Insert(11, ' ');
                                        builder.Remove(12, 1);
                                        DateTime pickUpTime = Convert.ToDateTime(builder.ToString(), CultureInfo.InvariantCulture);
                                        voucher.BusPickUPTime = formatter.FormatDateTime(pickUpTime, pickUpTime.Hour, pickUpTime.Minute, EthiopianCalendarFormat.ShortDateTime).DateTime;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Utility.ErrorLog(ex, GetType().FullName);
                                }
                            }

                            voucher.servicesMeal = passenger?.HotelInfo?.services;
                            HotelVoucherList.Add(voucher);
                        }
                    }
                }

                // True when at least one voucher has a non-null MoreUri. FeelAddisMoreInfo_Clicked
                // opens the first such one.
                if (HotelVoucherList.Any(hotel => hotel?.MoreUri != null))
                    IsMoreUriFound = true;
                else
                    IsMoreUriFound = false;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// Saves every passenger's voucher image through the IFileSystem download service,
        /// including passengers not eligible for display. An IsBusy check returns early, and a HUD
        /// is shown while the work runs. If storage permission is still not granted after the
        /// request, the method ends without a message.
        /// </summary>
        public async Task AddToMobileGallery_ClickedAsync()
        {
            if (IsBusy)
                return;

            try
            {
                using (new Busy(this))
                {
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }

                    using (new HUD())
                    {
                        var responses = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.hotelAndEvisaRespose;
                        if (responses == null)
                        {
                            Resources.ErrorHasOccured.ToToast(ToastNotificationType.Error, null);
                            return;
                        }

                        var images = new List<byte[]>();
                        foreach (HotelandEvisaResponse response in responses)
                        {
                            foreach (PassengerDetailss passenger in response?.passengerDetails)
                            {
                                // Each image is inflated twice, like the barcode. A null
                                // voucherImage adds a null entry to the list.
                                byte[] image = DecompressByte(DecompressByte(passenger?.voucherImage));
                                images.Add(image);
                            }
                        }

                        // The PNR comes from the first passenger of the first response and is
                        // passed with the title to the download call.
                        string pnr = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.hotelAndEvisaRespose?.FirstOrDefault()?.passengerDetails?.FirstOrDefault()?.PNR;

                        // Storage permission is checked first and requested only when not already
                        // granted. The request's result for Storage then decides whether to save.
                        PermissionStatus status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
                        if (status != PermissionStatus.Granted)
                        {
                            var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Storage);
                            status = results[Permission.Storage];
                        }

                        if (status == PermissionStatus.Granted)
                        {
                            string title = "Transit Voucher";
                            await Download.DownloadByteImageAsync(images, Keys.Ethiopian, pnr, title).ConfigureAwait(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error, null);
            }
        }

        /// <summary>
        /// Inflates one layer of raw deflate data, with no zlib or gzip header, into a new array;
        /// null input returns null. Only OutOfMemoryException is caught, which shows an info toast
        /// and returns null. Corrupt data throws to the caller, whose own catch logs it.
        /// </summary>
        public byte[] DecompressByte(byte[] data)
        {
            try
            {
                if (data == null)
                    return null;

                var input = new MemoryStream(data);
                var output = new MemoryStream();
                using (var deflate = new DeflateStream(input, CompressionMode.Decompress))
                {
                    deflate.CopyTo(output);
                }
                return output.ToArray();
            }
            catch (OutOfMemoryException ex)
            {
                Resources.YourPhoneRunsOutOfMemory.ToToast(ToastNotificationType.Info, null);
                Utility.ErrorLog(ex, "DecompressByte");
                return null;
            }
        }

        /// <summary>
        /// Requires a network connection. Opens the wallet page with the whole global response list
        /// when it exists; otherwise shows an error toast.
        /// </summary>
        public async Task AddToMobileWalletClicked()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                using (new HUD())
                {
                    if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.hotelAndEvisaRespose != null)
                    {
                        await PageService.GetPageServiceInstance.OnPushAsync(new AddToWalletHotelVoucherpage(CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.hotelAndEvisaRespose));
                        return;
                    }
                    Resources.ErrorHasOccured.ToToast(ToastNotificationType.Error, null);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType()?.FullName + "." + GetType()?.Name);
            }
        }

        /// <summary>
        /// Returns to the root page of the navigation stack. Exceptions here are not caught inside
        /// the method.
        /// </summary>
        private async Task CloseButton_Clicked()
        {
            await PageService.GetPageServiceInstance.OnPopToRoot();
        }

        /// <summary>
        /// Returns HTML, not plain base64: the bytes are encoded and embedded as a PNG data URI in
        /// a centered img tag. For bytes 1, 2, 3 the URI ends in base64,AQID. Null input or any
        /// error gives a single space.
        /// </summary>
        public string ConvertToBase64String(byte[] data)
        {
            try
            {
                if (data == null)
                    return " ";

                string base64 = Convert.ToBase64String(data);
                return "<html><body><center><img src='data:image/png;base64," + base64 + "' style='width: 260; height: 100;margin: 0em 0px;padding: 0px;'/></center></body></html>";
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                return " ";
            }
        }

        /// <summary>
        /// Opens the first non-null MoreUri in the voucher list with the platform launcher. Blank
        /// strings are ignored, and a string the Uri constructor rejects throws and is logged.
        /// </summary>
        public async Task FeelAddisMoreInfo_Clicked()
        {
            try
            {
                Uri uri;
                string moreUri = hotelVoucherList.FirstOrDefault(hotel => hotel?.MoreUri != null)?.MoreUri;
                if (!string.IsNullOrEmpty(moreUri) && !string.IsNullOrWhiteSpace(moreUri))
                    uri = new Uri(moreUri);
                else
                    uri = null;

                if (uri != null && uri.IsAbsoluteUri)
                {
                    await Launcher.OpenAsync(uri);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Emails the vouchers through the hotel and e-visa service. The voucher images go into the
        /// request's Html field as stored, without the double inflate used for the gallery. The
        /// person name and last name come from the first displayed voucher, so they are null unless
        /// PerpereForDisplay has added one.
        /// </summary>
        public async Task EmailTransitVoucher_Clicked(string email)
        {
            try
            {
                var images = new List<byte[]>();
                CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.hotelAndEvisaRespose.ForEach(hotelAndEvisaRespose =>
                {
                    hotelAndEvisaRespose.passengerDetails?.ForEach(passenger => images.Add(passenger.voucherImage));
                });

                var request = new HotelandEvisaRequest
                {
                    Email = email,
                    personName = HotelVoucherList.FirstOrDefault()?.passsengerFullName,
                    Html = images,
                    lastname = HotelVoucherList?.FirstOrDefault()?.LastName
                };

                HotelandEvisaResponse response = await _hotelAndEvisaService.HotelAndEvisaAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                // Success needs StatusAPI to equal the name of OperationStatus.Success and IsSent
                // to be true. Anything else, including a null response, shows the retry toast.
                if (response?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.Success) && response.IsSent)
                {
                    "Transit Voucher Sent Successfully".ToToast(ToastNotificationType.Info, null);
                    return;
                }
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error, null);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
