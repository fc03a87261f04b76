/*
 * Backs the page that offers the payment options for the booked extras. GetPaymentOption flags a
 * zero total and loads the options from the service, keeping only those with a payment code. The
 * page builds its option cards with the layout helpers here and records the choice in
 * SelectedPaymentCode and IsPaymentOptionSelected. OnPaymentOptionSubmitCommand matches that code
 * against the loaded list and pushes the card form with the option, the extras, the amount, and
 * the option's code and type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Payment for the extras booked at check-in: loads the payment options (CK GET
    /// Payment/Option), builds the option cards the page lays out, and opens the card form for
    /// the option chosen.
    /// </summary>
    public class CheckInPaymentViewModel : BaseViewModel
    {
        readonly IAncillaryCheckinService ancillaryCheckinService;
        string totalAncillaryPrice;
        string ancillaryCurrency;
        string paymentOptionFoundMessage;
        bool isPaymentOptionSelected;
        bool isPaymentOptionFound;
        bool isPaymentOptionLoadSuccessfully;

        /// <summary>
        /// Passed on unchanged to the card form.
        /// </summary>
        public List<string> AirExtraIds { get; set; }

        public List<PaymentProduct> PaymentOptionResponseList { get; set; }

        /// <summary>
        /// Matched against the options' payment codes ignoring case.
        /// </summary>
        public string SelectedPaymentCode { get; set; }

        /// <summary>
        /// Country of the point of sale; South Africa shows the bank details for bank payments.
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Set only in GetPaymentOption, from TotalAncillaryPrice; the options are still loaded
        /// when it is true.
        /// </summary>
        public bool IsZeroPayment { get; set; }

        public string TotalAncillaryPrice
        {
            get => totalAncillaryPrice;
            set => SetPropertyChanged(ref totalAncillaryPrice, value);
        }

        public string AncillaryCurrency
        {
            get => ancillaryCurrency;
            set => SetPropertyChanged(ref ancillaryCurrency, value);
        }

        public string PaymentOptionFoundMessage
        {
            get => paymentOptionFoundMessage;
            set => SetPropertyChanged(ref paymentOptionFoundMessage, value);
        }

        public bool IsPaymentOptionSelected
        {
            get => isPaymentOptionSelected;
            set => SetPropertyChanged(ref isPaymentOptionSelected, value);
        }

        public bool IsPaymentOptionFound
        {
            get => isPaymentOptionFound;
            set => SetPropertyChanged(ref isPaymentOptionFound, value);
        }

        public bool IsPaymentOptionLoadSuccessfully
        {
            get => isPaymentOptionLoadSuccessfully;
            set => SetPropertyChanged(ref isPaymentOptionLoadSuccessfully, value);
        }

        public ICommand OnPaymentOptionSubmitCommand { get; private set; }

        public CheckInPaymentViewModel()
        {
            ancillaryCheckinService = new AncillaryCheckinService(new ApiAncillaryCheckinService(Keys.MicroServiceUrl));
            PaymentOptionResponseList = new List<PaymentProduct>();
            AirExtraIds = new List<string>();
            // Read from settings once, at construction.
            CountryCode = Settings.Current?.DefaultAirportCountryCode;
            OnPaymentOptionSubmitCommand = new Command(async () => await PaymentOptionSubmit());
        }

        /// <summary>
        /// Loads the payment options of the check-in session; a zero amount needs none.
        /// </summary>
        public async Task GetPaymentOption()
        {
            try
            {
                // TotalAncillaryPrice must be set first. Parsing uses the current culture, so
                // "0.00" sets the flag, while empty or unparsable text leaves it false.
                IsZeroPayment = double.TryParse(TotalAncillaryPrice, out var total) && total == 0;
                var response = await ancillaryCheckinService.GetPaymentOption(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                // Options are kept only when StatusAPI equals Ok ignoring case; any other reply
                // empties the list and toasts its message, if it has one.
                if (response?.Payment?.PaymentProducts != null
                    && string.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                {
                    // Options without a payment code are dropped, since submit matches on that
                    // code and the icon falls back to it.
                    PaymentOptionResponseList = response.Payment.PaymentProducts.Where(p => p?.PaymentInfo?.PaymentCode != null).ToList();
                }
                else
                {
                    PaymentOptionResponseList = new List<PaymentProduct>();
                    if (!string.IsNullOrEmpty(response?.MessageAPI))
                        response.MessageAPI.ToToast(ToastNotificationType.Error);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// Three equal columns and numberOfRows equal rows with spacing 8; seven options at three
        /// per row fill three rows.
        /// </summary>
        public Grid CreateGridContainer(int numberOfRows, double cardHeight)
        {
            var paymentOptionsGrid = new Grid();
            for (int i = 0; i < numberOfRows; i++)
            {
                paymentOptionsGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
            }
            for (int i = 0; i < 3; i++)
            {
                paymentOptionsGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            }
            paymentOptionsGrid.RowSpacing = 8;
            paymentOptionsGrid.ColumnSpacing = 8;
            paymentOptionsGrid.BackgroundColor = Color.Transparent;
            // The minimum height is one card's height, whatever the row count.
            paymentOptionsGrid.MinimumHeightRequest = cardHeight;
            return paymentOptionsGrid;
        }

        public StackLayout GetPaymentOptionsStack()
        {
            return new StackLayout()
            {
                Spacing = 3,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(0, 5)
            };
        }

        public Grid GetPaymentOptionsGrid()
        {
            var paymentOptionIconsGrid = new Grid();
            // A 0.5 to 9.5 split gives the first column 5 percent of the width.
            paymentOptionIconsGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) });
            paymentOptionIconsGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(9.5, GridUnitType.Star) });
            paymentOptionIconsGrid.BackgroundColor = Color.White;
            return paymentOptionIconsGrid;
        }

        /// <summary>
        /// The option's logo from its address when it has a well-formed one, else the local image
        /// named after its code.
        /// </summary>
        public Image GetPaymentOptionsIcon(PaymentProduct paymentOption, string paymentCode)
        {
            var paymentImage = new Image() { HeightRequest = 50, WidthRequest = 50, Aspect = Aspect.AspectFit };
            // With no option or no code, the image is returned without a source.
            if (paymentOption == null || paymentCode == null)
                return paymentImage;
            // Only a well-formed absolute address is loaded remotely; otherwise the lower-cased
            // code names a bundled image, so "VI" becomes "vi.png".
            if (Uri.IsWellFormedUriString(paymentOption.PaymentInfo?.LogoURI, UriKind.Absolute))
                paymentImage.Source = new UriImageSource { Uri = new Uri(paymentOption.PaymentInfo.LogoURI) };
            else
                paymentImage.Source = string.Format("{0}.png", paymentCode.ToLower());
            return paymentImage;
        }

        public Label GetPaymentOptionsLabel(PaymentProduct paymentOption, string paymentCode)
        {
            // Falls back to the payment code when the option has no name.
            return new Label()
            {
                Text = !string.IsNullOrEmpty(paymentOption?.PaymentInfo?.PaymentName) ? paymentOption.PaymentInfo.PaymentName : paymentCode,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 12
            };
        }

        async Task PaymentOptionSubmit()
        {
            if (IsBusy) return;
            using (new Busy(this))
            {
                try
                {
                    // Looked up again in the loaded list, so a code no longer in the list is
                    // refused.
                    var selected = PaymentOptionResponseList?.FirstOrDefault(p => string.Equals(p.PaymentInfo?.PaymentCode, SelectedPaymentCode, StringComparison.OrdinalIgnoreCase));
                    // Both the selection flag and a matching option are needed; if either is
                    // missing, the toast shows.
                    if (!IsPaymentOptionSelected || selected == null)
                    {
                        Resources.PleaseSelectPaymentOption.ToToast(ToastNotificationType.Error);
                        return;
                    }
                    // The code and type are read from the chosen option, not from
                    // SelectedPaymentCode, so the card form gets the service's own casing.
                    var page = new CheckInPaymentDetailPage(selected, AirExtraIds, TotalAncillaryPrice, AncillaryCurrency, selected.PaymentInfo.PaymentCode, selected.PaymentInfo.PaymentType)
                    {
                        BarBackgroundColor = Color.White
                    };
                    await PageService.GetPageServiceInstance.OnPushAsync(page);
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName);
                }
            }
        }
    }
}
