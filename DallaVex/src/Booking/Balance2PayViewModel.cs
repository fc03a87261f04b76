/*
 * The constructor fills the display lists from the booking's segments and passengers. When the
 * page appears, FetchPaymentOptions uses a response that was handed in, or else requests one, then
 * fills PaymentOptionNames in the same order as payment.paymentProducts. PayAsync relies on that
 * order, because SelectedPaymentOptionIndex indexes both lists. It checks the card fields, builds
 * a PurchaseRequest from the shared session cookies and flags, and shows either the errors or the
 * booking reference. The options must be fetched before PayAsync unless IsZeroPayment is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Pays the balance of a held (pay later) booking: lists the booking's flights and passengers,
    /// loads the BNPL payment options for its session and sends the card of the chosen option to
    /// PurchaseBNPL.
    /// </summary>
    public class Balance2PayViewModel : BaseViewModel
    {
        readonly IBNPLPurchaseService bNPLPurchaseService;
        readonly Session session;
        /// <summary>
        /// Null means FetchPaymentOptions has to request it. It is set back to null after a status
        /// that is not OK, so the next fetch tries again.
        /// </summary>
        PaymentOptionResponse paymentOptionResponse;

        public bool IsSeatMap { get; }
        public bool IsAncillary { get; }
        public bool IsZeroPayment { get; }
        public string PromoCode { get; }
        public string Email { get; }
        public bool IsNotificationOn { get; }

        private string _pnrRecordLocator;
        public string PnrRecordLocator { get { return _pnrRecordLocator; } set { SetPropertyChanged(ref _pnrRecordLocator, value); } }

        public ObservableCollection<string> FlightList { get; } = new ObservableCollection<string>();
        public ObservableCollection<string> PassengerNames { get; } = new ObservableCollection<string>();
        public ObservableCollection<string> PaymentOptionNames { get; } = new ObservableCollection<string>();

        private string _amountToPay;
        public string AmountToPay { get { return _amountToPay; } set { SetPropertyChanged(ref _amountToPay, value); } }

        /// <summary>
        /// -1 means no option is chosen. FetchPaymentOptions picks 0 when options exist and nothing
        /// is chosen yet.
        /// </summary>
        private int _selectedPaymentOptionIndex = -1;
        public int SelectedPaymentOptionIndex { get { return _selectedPaymentOptionIndex; } set { SetPropertyChanged(ref _selectedPaymentOptionIndex, value); } }

        private string _cardHolderName;
        public string CardHolderName { get { return _cardHolderName; } set { SetPropertyChanged(ref _cardHolderName, value); } }
        private string _cardNumber;
        public string CardNumber { get { return _cardNumber; } set { SetPropertyChanged(ref _cardNumber, value); } }
        private string _expirationDate;
        /// <summary>
        /// Typed as MM/YY or MM/YYYY; sent as YYYY-MM.
        /// </summary>
        public string ExpirationDate { get { return _expirationDate; } set { SetPropertyChanged(ref _expirationDate, value); } }
        private string _cvc;
        public string Cvc { get { return _cvc; } set { SetPropertyChanged(ref _cvc, value); } }

        private string _resultMessage;
        public string ResultMessage { get { return _resultMessage; } set { SetPropertyChanged(ref _resultMessage, value); } }

        public ICommand PayCommand { get; }

        public Balance2PayViewModel(Session session, PaymentOptionResponse paymentOptionResponse, List<Segment> segments, List<IPassenger> passengers, BankSearchType bankSearchType, bool isTicketed,
            bool isSeatMap, bool isAncillary, bool isZeroPayment, string promoCode, string email, double? commission, bool isNotificationOn)
        {
            // The trip summary's call: bankSearchType, isTicketed and commission are taken as it
            // passes them; nothing on this page depends on them.
            this.session = session ?? new Session();
            // When a response is given here, FetchPaymentOptions shows it without calling the
            // service.
            this.paymentOptionResponse = paymentOptionResponse;
            IsSeatMap = isSeatMap;
            IsAncillary = isAncillary;
            IsZeroPayment = isZeroPayment;
            PromoCode = promoCode;
            Email = email;
            IsNotificationOn = isNotificationOn;
            // The purchase service is created here, not passed in.
            this.bNPLPurchaseService = new BNPLPurchaseService(new ApiBNPLPurchaseService());

            // Null segments are skipped. A segment with airline "XY", number "12" and route AAA to
            // BBB shows as "XY12 AAA - BBB" followed by its departure value.
            foreach (var segment in (segments ?? new List<Segment>()).Where(s => s != null))
            {
                FlightList.Add($"{segment.flight?.airlineCode}{segment.flight?.flightNumber} {segment.origin} - {segment.destination} {segment.departure}");
            }
            // Passengers with no passDetails are skipped; each detail adds one line of the form
            // "First Last (PassType)".
            foreach (var passenger in (passengers ?? new List<IPassenger>()).Where(p => p?.passDetails != null))
            {
                foreach (var name in passenger.passDetails)
                {
                    PassengerNames.Add($"{name.FirstName} {name.LastName} ({passenger.PassType})");
                }
            }
            // The command starts PayAsync, which validates its input and handles its own errors.
            PayCommand = new Command(async () => await PayAsync());
        }

        /// <summary>
        /// The session of the held booking when the lookup gave one, else the cookies of the
        /// current booking session.
        /// </summary>
        CookieSabreDataRequest Cookies()
        {
            // A null cookie list makes the comparison false, so both a null list and an empty one
            // fall back to the global cookies.
            return new CookieSabreDataRequest { SabreCookies = session.SabreCookies?.Count > 0 ? session.SabreCookies : SabreCookieGlobalVariables.SabreCookies };
        }

        PurchaseType PurchaseKind()
        {
            // SeatMap wins over Ancillary; when both flags are false the purchase is a booking
            // payment.
            return IsSeatMap ? PurchaseType.SeatMap : IsAncillary ? PurchaseType.Ancillary : PurchaseType.BookingPayment;
        }

        /// <summary>
        /// Loads the BNPL payment options of the booking (unless they were handed in) and shows
        /// the amount due and the options.
        /// </summary>
        public async Task FetchPaymentOptions()
        {
            // Offline: a network message is shown and nothing is loaded.
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            try
            {
                if (paymentOptionResponse == null)
                {
                    // The HUD is disposed when the using block ends, even if the request throws.
                    using (new HUD())
                    {
                        var request = new PaymentOptionRequest
                        {
                            cookieSabreDataRequest = Cookies(),
                            PromoCode = PromoCode,
                            paymentType = IsSeatMap ? PaymentType.SeatMap : IsAncillary ? PaymentType.Ancilarry : PaymentType.BookFlight,
                        };
                        // The same three flags decide the payment type: SeatMap first, then
                        // Ancillary, else BookFlight.
                        paymentOptionResponse = await bNPLPurchaseService.GetPaymentOptionBNPLAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                    }
                }
                // A null response and a response without a status get the same message.
                if (paymentOptionResponse?.StatusAPI == null)
                {
                    AppUserFreindlyMessage.NullValueMessage();
                    return;
                }
                // The status must equal the enum name of OperationStatus.OK, ignoring case.
                if (!string.Equals(paymentOptionResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                {
                    // For example, message "Failed" with errors E1 and E2 gives "Failed E1,E2";
                    // with no errors only a trailing space is added.
                    AppUserFreindlyMessage.StatusNotOkMessage($"{paymentOptionResponse.MessageAPI} {(paymentOptionResponse.ErrorList?.Count > 0 ? string.Join(",", paymentOptionResponse.ErrorList) : "")}");
                    paymentOptionResponse = null;
                    return;
                }
                // Cleared first so that a second load does not duplicate the names. A product's
                // name falls back to its payment code, and the entry is null when both are
                // missing.
                PaymentOptionNames.Clear();
                foreach (var product in paymentOptionResponse.payment?.paymentProducts ?? new List<PaymentProduct>())
                {
                    PaymentOptionNames.Add(product?.paymentInfo?.afopDetails?.FirstOrDefault()?.PaymentName ?? product?.paymentInfo?.paymentCode);
                }
                // The amount shown comes from the first product only.
                var amount = paymentOptionResponse.payment?.paymentProducts?.FirstOrDefault()?.paymentInfo?.amount;
                if (amount != null)
                {
                    // Rounded up to whole units with invariant thousands separators: 1234.2 in USD
                    // shows as "USD 1,235".
                    AmountToPay = $"{amount.currency} {string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(amount.amount))}";
                }
                // A choice that was already made is kept when options are loaded again.
                if (PaymentOptionNames.Count > 0 && SelectedPaymentOptionIndex < 0)
                {
                    SelectedPaymentOptionIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged; the user sees no message.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, PnrRecordLocator);
            }
        }

        /// <summary>
        /// Sends the chosen option's card to PurchaseBNPL; a declined or failed purchase shows the
        /// service's message and errors, a paid one its booking reference.
        /// </summary>
        public async Task PayAsync()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            try
            {
                var products = paymentOptionResponse?.payment?.paymentProducts;
                // A zero payment skips the option check. Otherwise the products and an index
                // within range are required, which the indexing below relies on.
                if (!IsZeroPayment && (products == null || SelectedPaymentOptionIndex < 0 || SelectedPaymentOptionIndex >= products.Count))
                {
                    AppUserFreindlyMessage.Message(Resources.PleaseSelectPaymentOption);
                    return;
                }
                var request = new PurchaseRequest
                {
                    cookieSabreDataRequest = Cookies(),
                    paymentRequired = !IsZeroPayment,
                    PurchaseType = PurchaseKind(),
                    PromoCode = PromoCode,
                    Email = Email,
                    IsNotificationOn = IsNotificationOn,
                    Language = Resources.Culture?.ToString(),
                };
                if (IsZeroPayment)
                {
                    // A zero payment sends no payment block.
                    request.payment = null;
                }
                else
                {
                    // The range was checked above, so this index is valid.
                    var option = products[SelectedPaymentOptionIndex];
                    if (string.IsNullOrWhiteSpace(CardHolderName))
                    {
                        AppUserFreindlyMessage.Message(Resources.FullNameIsRequired);
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(CardNumber) || string.IsNullOrWhiteSpace(Cvc))
                    {
                        AppUserFreindlyMessage.Message(Resources.PleaseCheckYourCardNumberOrLength);
                        return;
                    }
                    // "05/27" splits into month 5 and year 27. "0527" gives one part and is
                    // rejected, as is month 0 or 13; the year is not checked further.
                    var expiry = ExpirationDate?.Split('/');
                    if (expiry == null || expiry.Length != 2 || !int.TryParse(expiry[0], out int month) || !int.TryParse(expiry[1], out int year) || month < 1 || month > 12)
                    {
                        AppUserFreindlyMessage.Message(Resources.ExpiryDateIsRequired);
                        return;
                    }
                    request.payment = new List<PaymentRequest>
                    {
                        new PaymentRequest
                        {
                            // Falls back to the name of PaymentCodes.CC when the option gives no
                            // payment type.
                            type = option?.paymentInfo?.paymentType ?? PaymentCodes.CC.ToString(),
                            id = "1",
                            amount = new AmountRequest { amount = option?.paymentInfo?.amount != null ? option.paymentInfo.amount.amount : 0, currency = option?.paymentInfo?.amount?.currency },
                            number = CardNumber.Replace(" ", string.Empty),
                            cvc = Cvc,
                            holderName = CardHolderName,
                            expirationDate = string.Format("{0}-{1:00}", year < 100 ? 2000 + year : year, month),
                            cardCode = option?.paymentInfo?.paymentCode,
                            paymentCode = option?.paymentInfo?.paymentCode,
                        }
                    };
                }
                PurchaseResponse result;
                using (new HUD())
                {
                    result = await bNPLPurchaseService.PurchaseBNPLAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                }
                if (result?.StatusAPI == null)
                {
                    AppUserFreindlyMessage.NullValueMessage();
                    return;
                }
                // Either OK or SUCCESS, ignoring case, counts as paid.
                if (!string.Equals(result.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(result.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase))
                {
                    // For example, message "Declined" with errors A and B builds "Declined", then
                    // "1. A" and "2. B", each on its own line.
                    var errorMessage = result.MessageAPI + Environment.NewLine;
                    if (result.ErrorList?.Count > 0)
                    {
                        var index = 1;
                        foreach (string error in result.ErrorList)
                        {
                            errorMessage = string.Format("{0}{1}. {2}{3}", errorMessage, index.ToString(), error, Environment.NewLine);
                            index++;
                        }
                    }
                    // Trim drops the final newline here; the alert receives the untrimmed text.
                    ResultMessage = errorMessage.Trim();
                    await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, errorMessage, Resources.Ok);
                    return;
                }
                // Falls back to the locator already held when the response has none.
                var reloc = result.pnr?.reloc ?? PnrRecordLocator;
                ResultMessage = Resources.TicketHasSentToYourEmailBookingReference + reloc + ".";
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.TicketIssued, ResultMessage, Resources.Ok.ToUpper());
                // Returns to the root page only after the success alert is dismissed.
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
            catch (Exception ex)
            {
                // As in the fetch, a failure is logged with the locator and no message is shown.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, PnrRecordLocator);
            }
        }
    }
}
