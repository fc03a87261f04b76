/*
 * Filters hotel-and-eVisa replies down to passengers who are hotel-eligible and carry a wallet
 * voucher link, and opens that link when a passenger is picked. PreparePassengerList must run
 * before the list is shown. It replaces the whole collection, and OnListViewItemSelectedCommand
 * passes the tapped passenger to ListViewItem_Selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Lists the passengers holding a transit hotel voucher; tapping one opens its wallet voucher
    /// link.
    /// </summary>
    public class AddToWalletHotelVoucherViewModel : BaseViewModel
    {
        ObservableCollection<PassengerDetailss> passengerList;

        public ObservableCollection<PassengerDetailss> PassengerList
        {
            get => passengerList;
            set => SetPropertyChanged(ref passengerList, value);
        }

        public ICommand OnListViewItemSelectedCommand { get; private set; }

        public AddToWalletHotelVoucherViewModel()
        {
            PassengerList = new ObservableCollection<PassengerDetailss>();
            OnListViewItemSelectedCommand = new Command<PassengerDetailss>(ListViewItem_Selected);
        }

        /// <summary>
        /// Keeps the hotel-eligible passengers that carry a wallet voucher link, from every reply.
        /// </summary>
        public void PreparePassengerList(List<HotelandEvisaResponse> hotelAndEvisaRespose)
        {
            // Each call starts from a new, empty collection; the argument itself must not be null,
            // though null replies inside it are skipped.
            PassengerList = new ObservableCollection<PassengerDetailss>();
            foreach (var response in hotelAndEvisaRespose)
            {
                if (response?.passengerDetails == null)
                    continue;
                foreach (var passenger in response.passengerDetails)
                {
                    if (passenger != null && passenger.IsHotelEligibile && !string.IsNullOrEmpty(passenger.WalletVoucherUri))
                    {
                        PassengerList.Add(passenger);
                    }
                }
            }
        }

        void ListViewItem_Selected(PassengerDetailss passenger)
        {
            try
            {
                // RelativeOrAbsolute also accepts strings that are not absolute addresses, so such
                // a link still reaches OpenUri; any exception from opening it lands in the catch.
                if (!string.IsNullOrEmpty(passenger?.WalletVoucherUri) && Uri.TryCreate(passenger.WalletVoucherUri, UriKind.RelativeOrAbsolute, out var uri))
                {
                    Device.OpenUri(uri);
                }
            }
            catch (Exception ex)
            {
                // The user sees a generic error toast while the exception is logged under the type
                // name.
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                ex.ErrorLog(GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
