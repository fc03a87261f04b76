/*
 * Backs a page that collects two numeric PINs and dials a bank's USSD payment string. The
 * constructor wires two toggle commands that flip the PIN visibility flags, plus a pay command.
 * Paying validates the annotated properties, fills the placeholders in the BankPaymenOption USSD
 * template, and asks the user to confirm through the page service. It then hands the finished
 * string to the platform IBankUSSDPayment service. BankPaymenOption must be assigned before the
 * pay command runs, because its USSDCode is read directly.
 */
using DallaVex.Shared.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class BankUSSDPaymentPageViewModel :  BaseViewModel
    {
        /// <summary>
        /// Resolved once, when the view model is constructed, through Xamarin DependencyService, so
        /// the platform project needs a registered implementation for dialing to work.
        /// </summary>
        IBankUSSDPayment BankUSSD = DependencyService.Get<IBankUSSDPayment>();
        private string _bankName;
        private string _mpin;
        private string _tpin;

        public string pnr;
        public string amount;


        public string BankName
        {
            get { return _bankName; }
            set
            {
                _bankName = value;
                SetPropertyChanged(nameof(BankName));
            }
        }

        /// <summary>
        /// Setting TPIN validates it at once, so errors can show while typing. It is required and
        /// must be 3 to 10 characters long: "12" fails the length check and "1234" passes it. The
        /// same resource message is used for every failure.
        /// </summary>
        [Display(Name = "MaskedPin", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "YourPINMustBeFourCharacter", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(10, MinimumLength = 3, ErrorMessageResourceName = "YourPINMustBeFourCharacter", ErrorMessageResourceType = typeof(Resources))]
        [NumberOnly]
        public string TPIN
        {
            get { return _tpin; }
            set
            {
                _tpin = value;
                SetPropertyChanged(nameof(TPIN));
                ValidateProperty(value, nameof(TPIN));
            }
        }

        /// <summary>
        /// MPIN carries the same validation rules and messages as TPIN, and its setter also
        /// validates immediately.
        /// </summary>
        [Display(Name = "MaskedPin", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "YourPINMustBeFourCharacter", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(10, MinimumLength = 3, ErrorMessageResourceName = "YourPINMustBeFourCharacter", ErrorMessageResourceType = typeof(Resources))]
        [NumberOnly]
        public string MPIN
        {
            get { return _mpin; }
            set
            {
                _mpin = value;
                SetPropertyChanged(nameof(MPIN));
                ValidateProperty(value, nameof(MPIN));
            }
        }

        public bool _isShowMPIN { get; set; }
        /// <summary>
        /// Starts false from the constructor. It is changed only through its setter, and
        /// ShowOrHideMPIN sets it.
        /// </summary>
        public bool IsShowMPIN
        {
            get { return _isShowMPIN; }
            set
            {
                _isShowMPIN = value;
                SetPropertyChanged(nameof(IsShowMPIN));
                ValidateProperty(value, nameof(IsShowMPIN));
            }
        }

        public bool _isShowTPIN { get; set; }
        public bool IsShowTPIN
        {
            get { return _isShowTPIN; }
            set
            {
                _isShowTPIN = value;
                SetPropertyChanged(nameof(IsShowTPIN));
                ValidateProperty(value, nameof(IsShowTPIN));
            }
        }
        public bool _enableTPIN { get; set; }
        public bool EnableTPIN {
            get { return _enableTPIN; }
            set {
                _enableTPIN = value;
                SetPropertyChanged(nameof(EnableTPIN));
                ValidateProperty(value, nameof(EnableTPIN));
            }
        }

        public bool _enableMPIN { get; set; }
        public bool EnableMPIN
        {
            get { return _enableMPIN; }
            set
            {
                _enableMPIN = value;
                SetPropertyChanged(nameof(EnableMPIN));
                ValidateProperty(value, nameof(EnableMPIN));
            }
        }

        public string PNR {
            get { return pnr; }
            set {
                pnr = value;
                SetPropertyChanged(nameof(PNR));
                ValidateProperty(value, nameof(PNR));
            }
        }

        public string Amount
        {
            get { return amount; }
            set
            {
                amount = value;
                SetPropertyChanged(nameof(Amount));
                ValidateProperty(value, nameof(Amount));
            }
        }

        /// <summary>
        /// Default label text, shown until something assigns FirstPinLbl.
        /// </summary>
        public string firstPinLbl = "PIN1";
        public string FirstPinLbl {
            get { return firstPinLbl; }
            set
            {
                firstPinLbl = value;
                SetPropertyChanged(nameof(FirstPinLbl));
                ValidateProperty(value, nameof(FirstPinLbl));
            }
        }
        public string secondPinLbl = "PIN2";
        public string SecondPinLbl
        {
            get { return secondPinLbl; }
            set
            {
                secondPinLbl = value;
                SetPropertyChanged(nameof(SecondPinLbl));
                ValidateProperty(value, nameof(SecondPinLbl));
            }
        }

        public ICommand PayWithUSSDCommand { get; set; }
        public ICommand ShowOrHideMPIN { get; private set; }
        public ICommand ShowOrHideTPIN { get; private set; }

        public BankUSSDPayOption BankPaymenOption { get; set; }


        string toolBarIcon;

        public string ToolBarIcon
        {
            get { return toolBarIcon; }
            set
            {
                toolBarIcon = value;
                SetPropertyChanged(nameof(ToolBarIcon));
            }
        }

        public BankUSSDPaymentPageViewModel()
        {
            IsShowMPIN = false;
            IsShowTPIN = false;
           

            // Each toggle takes the current visibility as its command parameter and stores the
            // negation. The view should pass the current flag: a parameter of true hides the PIN
            // and false shows it.
            ShowOrHideTPIN = new Command<bool>((isShowTPIN) =>
            {
                ShowOrHideTPIN_Clicked(isShowTPIN);
            });
            ShowOrHideMPIN = new Command<bool>((isShowMPIN) =>
            {
                ShowOrHideMPIN_Clicked(isShowMPIN);
            });

            // The async lambda is awaited inside the command, so PayWithUSSD runs to completion
            // per tap, but the command itself does not block repeated taps.
            PayWithUSSDCommand = new Command(async () =>
            {
                await PayWithUSSD();
            });
        }


        async Task PayWithUSSD()
        {
            // Validate checks every validated property. On any error the page scrolls to the first
            // invalid one and nothing is dialed.
            Validate();
            if (HasErrors)
            {
                ScrollToControlProperty(GetFirstInvalidPropertyName);
                return;
            }

            // A null or empty template ends the method silently, with no alert and no dial.
            if (!string.IsNullOrEmpty(BankPaymenOption.USSDCode))
            {
                // Each Replace swaps every occurrence of its placeholder. Amount and PNR come from
                // BankPaymenOption, not from this view model's Amount and PNR properties. For
                // example, "*1*{A}*{P}#" with amount 500 and PNR AB12 becomes "*1*500*AB12#".
                var USSDCode = BankPaymenOption.USSDCode.Replace("{M}", MPIN);
                USSDCode = USSDCode.Replace("{T}", TPIN);
                USSDCode = USSDCode.Replace("{A}", BankPaymenOption.Amount);
                USSDCode = USSDCode.Replace("{P}", BankPaymenOption.PNR);

                // The {0} in the alert text becomes the option's amount, and the continue question
                // is appended after a single space.
                var Msg = Resources.USSDPaymentAlert.Replace("{0}", BankPaymenOption.Amount);
                Msg = $"{Msg} {Resources.AreYouSureYouWantToContinue}";

                var conf = await PageService.GetPageServiceInstance
                   .OnDisplayAlertAsync(Resources.USSDPaymentPrompt, Msg, Resources.Continue, Resources.Cancel);

                // If the user cancels, the method returns before the USSD string reaches the
                // platform service.
                if (!conf)
                    return;

                await BankUSSD.USSD(USSDCode);
            }
        }

        /// <summary>
        /// Receives the state the view currently reports and stores its inverse, so the flag only
        /// flips when the parameter matches the real state.
        /// </summary>
        private void ShowOrHideMPIN_Clicked(bool isShowMPIN)
        {
            IsShowMPIN = !isShowMPIN;
        }

        void ShowOrHideTPIN_Clicked(bool isShowTPIN)
        {
            IsShowTPIN = !isShowTPIN;
        }

    }
}
