/*
 * Holds the display values for a seat confirmation popup: seat number, price strings, an exit-seat
 * flag and a has-price flag, all stored as given by the caller. The select and cancel commands
 * report the choice through SeatSelectAction, true for select and false for cancel, so the caller
 * must assign that action before either command runs. The link command opens a fixed exit-row
 * disclaimer page through the device.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class SeatConfirmationPopupViewModel : BaseViewModel
    {
        private string discountPrice;
        private string actualPrice;
        private string seatNumber;
        private string savedAmount;
        #region Properties

        /// <summary>
        /// An unassigned action throws when either command executes, so the popup's owner sets it
        /// before showing the popup.
        /// </summary>
        public Action<bool> SeatSelectAction;
        public string SeatNumber
        {
            get => seatNumber;
            set
            {
                seatNumber = value;
                SetPropertyChanged(nameof(SeatNumber));
            }
        }
        private bool isExitSeat;

      
        public string ActualPrice
        {
            get => actualPrice;
            set
            {
                actualPrice = value;
                SetPropertyChanged(nameof(ActualPrice));
            }
        }

        
        public string DiscountPrice
        {
            get => discountPrice;
            set
            {
                discountPrice = value;
                SetPropertyChanged(nameof(DiscountPrice));
            }
        }
        public string SavedAmount
        {
            get => savedAmount;
            set
            {
                savedAmount = value;
                SetPropertyChanged(nameof(SavedAmount));
            }
        }
        public bool IsExitSeat
        {
            get => isExitSeat;
            set
            {
                isExitSeat = value;
                SetPropertyChanged(nameof(IsExitSeat));
            }
        }
        /// <summary>
        /// HasPrice is set by the caller and is not derived from the price strings.
        /// </summary>
        private bool hasPrice;
        public bool HasPrice
        {
            get => hasPrice;
            set
            {
                hasPrice = value;
                SetPropertyChanged(nameof(HasPrice));
            }
        }
        #endregion
        #region Command
        public ICommand SelectSeatCommand { get; set; }
        public ICommand CancelSeatCommand { get; set; }
        public ICommand OpenLinkCommand { get; set; }

        #endregion
        public SeatConfirmationPopupViewModel()
        {
            SelectSeatCommand = new Command(() =>
            {
                SeatSelectAction(true);
            });
            CancelSeatCommand = new Command(() =>
            {
                SeatSelectAction(false);
            });

            OpenLinkCommand = new Command(() =>
            {
                OpenLink();
            });

        }
        /// <summary>
        /// Opens the fixed disclaimer address with the device's default handler; if the text cannot
        /// be parsed as a URI, nothing happens.
        /// </summary>
        void OpenLink()
        {
            if (Uri.TryCreate("https://www.airline.example/information/special-needs/exit-row-disclaimer", UriKind.RelativeOrAbsolute, out Uri uri))
                Device.OpenUri(uri);
        }
    }

}
